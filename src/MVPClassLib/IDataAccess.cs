using System.Data;

namespace MVPClassLib.DataAccess
{
    /// <summary>
    /// Runs stored procedures with parameters made by MakeInParams and MakeOutParams.
    /// </summary>
    public interface IDataAccess
    {
        IDbDataParameter MakeInParams(string ParamName, SqlDbType DbType, int Size, object Value);
        IDbDataParameter MakeOutParams(string ParamName, SqlDbType DbType, int Size);
        int RunProc(string ProcName, IDbDataParameter[] Params);
        void RunProc(string ProcName, IDbDataParameter[] Params, out DataSet ds);
        void RunProc(string ProcName, out DataSet ds);
    }
}
