//<File_Header>
//'====================================================================================
//'Project Name    :    LMS
//'File Name       :    EmployeeDAO.cs
//'Creation Date   :    11/25/2009 11:12:32 AM
//'Description     :    Database Access Layer for EMPLOYEE Table
//'Audit Trail     :    Date of Modification  Modified By         Description

//'====================================================================================
//</File_Header>


using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace Solderel.Lms.Data.DAL
{
    /// <summary>
    /// Employee lookup and add/update, each through one stored procedure named in DalAdapter.
    /// </summary>
    internal class EmployeeDAO
    {
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetEmployeeDetails</name>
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
        //======================================================       

        internal static DataTable GetEmployeeDetails(string employeeID)
        {
            SqlDatabase sqlDb = null;
            DataTable dsResult;
            // employeeID is the string employee code sent to gp_Employee_SelectByEmpID. Only the
            // first result set is returned, and none at all makes Tables[0] throw.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                dsResult = sqlDb.ExecuteDataSet(
                DalAdapter.sp_Validate_User, employeeID).Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("EmployeeDAO.GetEmployeeDetails: " + ex.Message);
            }
            return dsResult;
        }// function ends         


        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>AddModEmployee</name>
        //<author> </author>
        //<datecreated>$DateTime07/07/2011 03:35 PM</datecreated>
        //<description>Function to ADD/Update Employee detail.</description>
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
        //======================================================       
        internal static string AddModEmployee(int employeeID, string empID, string name, string password,
                                      int privilegeID, string email, DateTime expiryDate, int modifiedBy)
        {
            SqlDatabase sqlDb = null;
            string nResult;
            // The eight values bind by position, so their order must match gp_Employee_Update.
            // employeeID (int) and empID (string) are two separate parameters. A null scalar makes
            // ToString throw.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                nResult =
                    sqlDb.ExecuteScalar(DalAdapter.sp_Employee_Update,
                    employeeID, empID, name, password, privilegeID, email, expiryDate, modifiedBy).ToString();
            }
            catch (Exception ex)
            {
                // Only the message is kept, prefixed with the method name, so callers lose the
                // original exception type.
                throw new Exception("EmployeeDAO.AddModEmployee:" + ex.Message);
            }
            return nResult;
        }// function ends
    }//class end
}//NameSpace end
