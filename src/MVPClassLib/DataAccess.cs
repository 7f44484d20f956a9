/*
 * Implements IDataAccess over whatever DbProviderFactory it is given, opening a fresh connection
 * for every call and running the named procedure as a stored-procedure command. Callers build
 * parameters with MakeInParams or MakeOutParams, which map SqlDbType to the provider-neutral
 * DbType, then pass the array to a RunProc overload, which either returns the affected-row count
 * or fills a DataSet.
 */
using System;
using System.Data;
using System.Data.Common;

namespace MVPClassLib.DataAccess
{
    /// <summary>
    /// IDataAccess over any ADO.NET provider: each call opens a connection from the factory and
    /// runs the procedure as a stored-procedure command.
    /// </summary>
    public class DataAccess : IDataAccess
    {
        /// <summary>
        /// The connection string of this machine's database: the setting ZENROTO_DB, else the
        /// database and user that db/setup creates.
        /// </summary>
        public static string ConnectionSetting
        {
            get
            {
                // Read on every access; the fallback applies only when the variable is unset.
                return Environment.GetEnvironmentVariable("ZENROTO_DB")
                    ?? "Server=localhost;Database=zenroto;User ID=zenroto;Password=zenroto";
            }
        }

        private readonly DbProviderFactory _Factory;
        private readonly string _ConnectionString;

        public DataAccess(DbProviderFactory Factory, string ConnectionString)
        {
            _Factory = Factory;
            _ConnectionString = ConnectionString;
        }

        public IDbDataParameter MakeInParams(string ParamName, SqlDbType DbType, int Size, object Value)
        {
            IDbDataParameter Param = MakeParam(ParamName, DbType, Size, ParameterDirection.Input);
            // ADO.NET sends DBNull.Value, not null, as SQL NULL, so a null Value still reaches the
            // procedure as NULL.
            Param.Value = Value ?? DBNull.Value;
            return Param;
        }

        public IDbDataParameter MakeOutParams(string ParamName, SqlDbType DbType, int Size)
        {
            return MakeParam(ParamName, DbType, Size, ParameterDirection.Output);
        }

        private IDbDataParameter MakeParam(string ParamName, SqlDbType DbType, int Size, ParameterDirection Direction)
        {
            DbParameter Param = _Factory.CreateParameter();
            Param.ParameterName = ParamName;
            Param.DbType = ToDbType(DbType);
            // A Size of 0 or less leaves the provider's default size in place.
            if (Size > 0)
            {
                Param.Size = Size;
            }
            Param.Direction = Direction;
            return Param;
        }

        /// <summary>
        /// Any type not listed falls to String; for example SqlDbType.BigInt or SqlDbType.Money
        /// would be sent as a string parameter.
        /// </summary>
        private static DbType ToDbType(SqlDbType DbType)
        {
            switch (DbType)
            {
                case SqlDbType.Int: return System.Data.DbType.Int32;
                case SqlDbType.Bit: return System.Data.DbType.Boolean;
                case SqlDbType.Decimal: return System.Data.DbType.Decimal;
                case SqlDbType.DateTime: return System.Data.DbType.DateTime;
                case SqlDbType.Date: return System.Data.DbType.Date;
                default: return System.Data.DbType.String;
            }
        }

        public int RunProc(string ProcName, IDbDataParameter[] Params)
        {
            // Connection and command are disposed when the call ends, so no two calls share a
            // connection or anything opened on it.
            using (DbConnection Connection = Open())
            using (DbCommand Command = MakeCommand(Connection, ProcName, Params))
            {
                return Command.ExecuteNonQuery();
            }
        }

        public void RunProc(string ProcName, IDbDataParameter[] Params, out DataSet ds)
        {
            ds = new DataSet();
            using (DbConnection Connection = Open())
            using (DbCommand Command = MakeCommand(Connection, ProcName, Params))
            using (DbDataAdapter Adapter = _Factory.CreateDataAdapter())
            {
                Adapter.SelectCommand = Command;
                // Fill adds one DataTable per result set the procedure returns, in order, so the
                // first result set is Tables[0].
                Adapter.Fill(ds);
            }
        }

        public void RunProc(string ProcName, out DataSet ds)
        {
            // A null array is allowed because MakeCommand adds parameters only when the array is
            // non-null.
            RunProc(ProcName, null, out ds);
        }

        private DbConnection Open()
        {
            DbConnection Connection = _Factory.CreateConnection();
            Connection.ConnectionString = _ConnectionString;
            Connection.Open();
            return Connection;
        }

        private static DbCommand MakeCommand(DbConnection Connection, string ProcName, IDbDataParameter[] Params)
        {
            DbCommand Command = Connection.CreateCommand();
            // Trim drops surrounding whitespace from the procedure name before it becomes
            // CommandText.
            Command.CommandText = ProcName.Trim();
            Command.CommandType = CommandType.StoredProcedure;
            if (Params != null)
            {
                foreach (IDbDataParameter Param in Params)
                {
                    Command.Parameters.Add(Param);
                }
            }
            return Command;
        }
    }
}
