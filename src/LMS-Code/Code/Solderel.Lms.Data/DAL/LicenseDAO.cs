//<File_Header>
//'====================================================================================
//'Project Name    :    LMS
//'File Name       :    LicenseDAO.cs
//'Creation Date   :    11/25/2009 4:55:22 PM
//'Description     :    DAL for handling LICENSE related procedures
//'Audit Trail     :    Date of Modification  Modified By         Description

//'====================================================================================
//</File_Header>

using System;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.IO;

namespace Solderel.Lms.Data.DAL
{
    /// <summary>
    /// Customer and license updates plus the license listing by date range.
    /// </summary>
    internal class LicenseDAO
    {
        #region Function
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>UpdateCustomer</name>
        //<author> </author>
        //<datecreated>$DateTime06/07/2011 03:35 PM</datecreated>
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
        internal static string UpdateCustomer(
            int softwareID,
            long customerID,
            string email,
            string name,
            string address,
            string contact,
            string phone1, string phone2,
            int modifiedBy,
            DataTable licParamList)
        {
            SqlDatabase sqlDb = null;
            string nResult;
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure

                string xmlLicParamList;
                // The parameter table goes to the procedure as one XML string. WriteXml needs the
                // table to have a name or it throws. A null table fails here, before the procedure
                // runs.
                using (StringWriter writer = new StringWriter())
                {
                    licParamList.WriteXml(writer);
                    xmlLicParamList = writer.ToString();
                }
                // The values bind by position to gp_SWCustomer_Update, and the XML text is the
                // last parameter.
                nResult = sqlDb.ExecuteScalar(
                    DalAdapter.sp_SWCustomer_Update,
                    softwareID,
                    customerID,
                    email,
                    name,
                    address,
                    contact,
                    phone1,
                    phone2,
                    modifiedBy,
                    xmlLicParamList).ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("LicenseDAO.UpdateCustomer: " + ex.Message);
            }
            return nResult;
        }// fnc ends here
        #endregion

        internal static string UpdateLicense(
            long serialID,
            int softwareID,
            long customerID,
            string email,
            string name,
            string contact,
            string phone1, string phone2,
            int modifiedBy,
            string version,
            string HWID)
        {
            SqlDatabase sqlDb = null;
            string nResult;
            // The order passed below differs from this method's signature: modifiedBy comes before
            // name, email after the phones, and HWID before version. It must follow
            // gp_SWLicense_Update's parameter list, not this signature.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure

                nResult = sqlDb.ExecuteScalar(
                    DalAdapter.sp_SWLicense_Update,
                    serialID,
                    softwareID,
                    customerID,
                    modifiedBy,
                    name,
                    contact,
                    phone1,
                    phone2,
                    email,
                    HWID,
                    version).ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("LicenseDAO.UpdateLicense: " + ex.Message);
            }
            return nResult;
        }// fnc ends here

        //******************************
        internal static DataTable GetSwLicense(DateTime startDate, DateTime endDate)
        {
            SqlDatabase sqlDb = null;
            DataTable dsResult;
            // Unlike GetAllAMC, both dates are required here. Only the first result set is
            // returned.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                dsResult = sqlDb.ExecuteDataSet(
                DalAdapter.sp_SWLic_Select, startDate, endDate).Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("LicenseDAO.GetSwLicense: " + ex.Message);
            }
            return dsResult;
        }
    }// class ends here

}// namespace ends here
