//<File_Header>
//'====================================================================================
//'Project Name    :    LMS
//'File Name       :    PrivilegeDAO.cs
//'Creation Date   :    11/25/2009 10:50:05 AM
//'Description     :    Database Access Layer for PRIVILEGE Table
//'Audit Trail     :    Date of Modification  Modified By         Description

//'====================================================================================
//</File_Header>


using System;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;


namespace Solderel.Lms.Data.DAL
{
    /// <summary>
    /// Looks up one privilege value for a privilege and page pair.
    /// </summary>
    internal class PrivilegeDAO
    {
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetPrivilegeDetails</name>
        //<author> </author>
        //<datecreated>7/07/2011 03:35 PM</datecreated>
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

        internal static string GetPrivilegeDetails(int privilegeID, int pageID)
        {
            SqlDatabase sqlDb = null;
            string nResult;
            // The two values bind by position. The scalar is returned as text: DBNull becomes an
            // empty string, and no row gives null, so ToString throws. Callers comparing the text
            // must allow for an empty result.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                
                nResult = sqlDb.ExecuteScalar(DalAdapter.sp_GetPrivilegeDetails,
                    privilegeID, pageID).ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("PrivilegeDAO.GetPrivilegeDetails: " + ex.Message);
            }
            return nResult;
        }// function ends
    }//class end
}//NameSpace end
