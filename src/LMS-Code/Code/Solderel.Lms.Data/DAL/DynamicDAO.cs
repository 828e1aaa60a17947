/*
 * These methods run SQL text given by the caller against the database named by
 * DalAdapter.LmsConnectionString. They return the first result table, the whole data set, or the
 * first column of the first row as a string. Each call creates its own SqlDatabase, and no state
 * is shared between calls. Any failure is rethrown as a plain Exception whose message is the
 * method name followed by the original message, so the original exception type is not kept.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.SqlClient;


namespace Solderel.Lms.Data.DAL
{
    internal class DynamicDAO
    {
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name></name>
        //<author> </author>
        //<datecreated>09/06/2011 03:35 PM</datecreated>
        //<description>
        //</description>
        //<arguments>
        //</arguments>
        //<return_type></return_type>
        //<audit Trail>
        //Date of Modification   Modified By               Description
        //<hr>
        //---------------
        //</hr>
        //</audit Trail>
        //</Function_Header>
        //========================================================================
        internal static DataTable getTable(string sQuery)
        {
            SqlCommand sqlContentCommand;

            try
            {
                SqlDatabase sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);


                // The query runs as plain command text, exactly as given, with no parameters added
                // here.
                sqlContentCommand = sqlDb.GetSqlStringCommand(sQuery) as SqlCommand;

                // Tables[0] assumes the query returns at least one result set. If none comes back,
                // the indexing throws, and the catch below rewraps that error.
                return sqlDb.ExecuteDataSet(sqlContentCommand).Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception("DynamicDAO.getTable: " + ex.Message);
            }
        }

        internal static DataSet getDataSet(string sQuery)
        {
            SqlCommand sqlContentCommand;

            try
            {
                SqlDatabase sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);


                sqlContentCommand = sqlDb.GetSqlStringCommand(sQuery) as SqlCommand;

                // Every result set is kept in the order the query returns them; for example, two
                // SELECT statements give Tables[0] and Tables[1].
                return sqlDb.ExecuteDataSet(sqlContentCommand);

            }
            catch (Exception ex)
            {
                throw new Exception("DynamicDAO.getDataSet: " + ex.Message);
            }
        }


        internal static string update(string sQuery)
        {
            SqlCommand sqlContentCommand;

            try
            {
                SqlDatabase sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);

                sqlContentCommand = sqlDb.GetSqlStringCommand(sQuery) as SqlCommand;

                // ExecuteScalar yields the first column of the first row, so the query must end by
                // selecting a value. If there are no rows it returns null, ToString throws, and
                // the catch rewraps that error.
                return sqlDb.ExecuteScalar(sqlContentCommand).ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("DynamicDAO.update: " + ex.Message);
            }
        }
    }
}
