using System;
using MVPClassLib.DataAccess;
using MySqlConnector;
using Xunit;

// The screens keep the logged-in user in one store for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroTo.Tests
{
    /// <summary>
    /// The database that db/setup made: DataAccess on it, and plain SQL for the rows that no
    /// procedure writes.
    /// </summary>
    static class Db
    {
        public static IDataAccess Dal => new DataAccess(MySqlConnectorFactory.Instance, DataAccess.ConnectionSetting);

        /// <summary>
        /// Runs one statement with @p0, @p1... bound to values; returns the first column of its
        /// first row, or the id that an INSERT made.
        /// </summary>
        public static int Exec(string Sql, params object[] Values)
        {
            using var Connection = new MySqlConnection(DataAccess.ConnectionSetting);
            Connection.Open();
            using var Command = new MySqlCommand(Sql, Connection);
            for (int i = 0; i < Values.Length; i++)
            {
                Command.Parameters.AddWithValue("@p" + i, Values[i]);
            }
            object First = Command.ExecuteScalar();
            return First == null || First is DBNull ? (int)Command.LastInsertedId : Convert.ToInt32(First);
        }

        /// <summary>A name that no other test or run has used.</summary>
        public static string Unique(string Prefix) => Prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
    }
}
