//<File_Header>
//****************************************************************************
// Project Name    :    LMS
// File Name       :    AMCDAO.cs
// Creation Date   :    10/01/2010
// Description     :    Database Access Layer for Table AMCMaster
//  
// Audit Trail     :    Date of Modification  Modified By         Description
//****************************************************************************
//</File_Header>

using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace Solderel.Lms.Data.DAL
{
    /// <summary>
    /// Data access for the AMC master. Each method builds its own SqlDatabase from the decrypted
    /// connection string and calls one stored procedure.
    /// </summary>
    internal class AMCDAO
    {
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetAllAMC</name>
        //<author> </author>
        //<datecreated>07/01/2010 03:35 PM</datecreated>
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
        internal static DataTable GetAllAMC(
            DateTime startDate,
            DateTime? endDate)
        {
            SqlDatabase sqlDb = null;
            DataTable dsResult;
            // Values bind to the procedure's parameters by position, so startDate must stay before
            // endDate. A null endDate goes to the procedure as a null value. Only the first result
            // set is kept, and a procedure that returns none makes Tables[0] throw.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                dsResult = sqlDb.ExecuteDataSet(
                DalAdapter.sp_AMCMaster_Select, startDate, endDate).Tables[0];
            }
            catch (Exception ex)
            {
                // Only the message is carried over, prefixed with class and method name. The inner
                // exception and original type are dropped.
                throw new Exception("AMCDAO.GetAllAMC: " + ex.Message);
            }
            return dsResult;
        }// function ends		

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>AddModifyAMCMaster<name>
        //        <author> </author>
        //        <datecreated>10/1/2010 11:30 PM</datecreated>
        //        <description>
        //          Method to add / modify AMC detail.
        //        </description>
        //        <arguments>
        //        </arguments>
        //        <return_type></return_type>
        //        <audit Trail>
        //          Date of Modification   Modified By               Description
        //          <hr>
        //            ---------------
        //          </hr>
        //        </audit Trail>
        //      </Function_Header>
        //======================================================       
        internal static string AddModifyAMCMaster(long serialID, DateTime lastRenewDate,
            int validityMonth, int updateBy,
            string proposalNo, string invoiceNo, string remarks)
        {
            SqlDatabase sqlDb = null;
            string nResult;
            // The seven values bind by position and must follow gp_AMCMaster_Update's parameter
            // order. The scalar comes back as text: DBNull gives an empty string, and no row gives
            // null, so ToString throws.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                nResult =
                    sqlDb.ExecuteScalar(DalAdapter.sp_AMCMaster_Update,
                    serialID, lastRenewDate, validityMonth, updateBy,
                    proposalNo, invoiceNo,remarks).ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("AMCDAO.AddModifyAMCMaster:" + ex.Message);
            }
            return nResult;
        }// function ends

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>AMCViewDetails<name>
        //<author> </author>
        //<datecreated>03/01/2010 12:00 PM</datecreated>
        //<description>
        //Method to view amc details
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
        internal static DataSet AMCViewDetails(long serialId)
        {
            SqlDatabase sqlDb = null;
            DataSet dsResult;

            // Every result set is returned, so callers rely on the order in which the procedure
            // produces its tables.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                dsResult = sqlDb.ExecuteDataSet(
                DalAdapter.sp_AMCViewDetails, serialId);
            }
            catch (Exception ex)
            {
                // Uses the same "class.method: message" form as the other DAOs, so callers can
                // tell which call failed.
                throw new Exception("AMCDAO.AMCViewDetails: " + ex.Message);
            }
            return dsResult;
        }// function ends         

    }//class end
}//NameSpace end
