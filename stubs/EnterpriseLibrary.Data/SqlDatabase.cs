//<File_Header>
//****************************************************************************
// Project Name    :    LMS
// File Name       :    SqlDatabase.cs
// Description     :    Stand-in for the Enterprise Library's SqlDatabase, which no
//                      registry serves: only the members that the DAOs call. It runs
//                      the stored procedures and queries on MariaDB through MySqlConnector.
//****************************************************************************
//</File_Header>

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase
    {
        private readonly string connectionString;

        public SqlDatabase(string connectionString)
        {
            this.connectionString = connectionString;
        }

        // Runs the procedure and returns the first column of its first row.
        public object ExecuteScalar(string storedProcedureName, params object[] parameterValues)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand command = CreateCommand(connection, storedProcedureName, parameterValues))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        // The reader closes its connection when it is closed.
        public IDataReader ExecuteReader(string storedProcedureName, params object[] parameterValues)
        {
            MySqlConnection connection = new MySqlConnection(connectionString);
            try
            {
                connection.Open();
                return CreateCommand(connection, storedProcedureName, parameterValues)
                    .ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        // One table for each result set of the procedure.
        public DataSet ExecuteDataSet(string storedProcedureName, params object[] parameterValues)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                return Fill(CreateCommand(connection, storedProcedureName, parameterValues));
            }
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return new SqlCommand(query);
        }

        /// <summary>
        /// Only the command's text is run, and parameters added to the command are ignored. The
        /// Enterprise Library runs the command as given.
        /// </summary>
        public DataSet ExecuteDataSet(DbCommand command)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                return Fill(new MySqlCommand(command.CommandText, connection));
            }
        }

        /// <summary>
        /// As above, parameters on the command are ignored.
        /// </summary>
        public object ExecuteScalar(DbCommand command)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand queryCommand = new MySqlCommand(command.CommandText, connection))
            {
                connection.Open();
                return queryCommand.ExecuteScalar();
            }
        }

        // CALL name(@p0, @p1, ...) with the values in order; null is sent as DBNull.
        private static MySqlCommand CreateCommand(MySqlConnection connection,
            string storedProcedureName, object[] parameterValues)
        {
            MySqlCommand command = new MySqlCommand();
            command.Connection = connection;
            string[] names = new string[parameterValues.Length];
            for (int i = 0; i < parameterValues.Length; i++)
            {
                names[i] = "@p" + i;
                command.Parameters.AddWithValue(names[i], parameterValues[i] ?? DBNull.Value);
            }
            command.CommandText = "CALL " + storedProcedureName + "(" + string.Join(", ", names) + ")";
            return command;
        }

        private static DataSet Fill(MySqlCommand command)
        {
            DataSet dataSet = new DataSet();
            new MySqlDataAdapter(command).Fill(dataSet);
            return dataSet;
        }
    }
}
