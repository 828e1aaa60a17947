//<File_Header>
//'====================================================================================
//'Project Name    :    LMS
//'File Name       :    DalAdapter.cs
//'Creation Date   :    07/06/2011 10:50:05 AM
//'Description     :    Adapter
//'Audit Trail     :    Date of Modification  Modified By         Description

//'====================================================================================
//</File_Header>


using System;
using System.Data;
using System.Configuration;

using Solderel.Lms.Data.DAL;

namespace Solderel.Lms.Data
{
    /// <summary>
    /// Public entry point of the data layer over the internal DAO classes. Constant names do not
    /// always match procedure names; for example, sp_Validate_User points to
    /// gp_Employee_SelectByEmpID. Only the string values must match the database. Most wrappers
    /// rethrow failures as a plain Exception carrying the message alone.
    /// </summary>
    public class DalAdapter
    {
        #region Stored Procedures
        //Employee related procedure
        internal const string sp_Validate_User = "gp_Employee_SelectByEmpID";
        internal const string sp_Employee_Update = "gp_Employee_Update";
        internal const string sp_SoftwareProduct_Select = "gp_SoftwareProduct_Select";
        //Privillege related procedure
        internal const string sp_GetPrivilegeDetails = "gp_PrivilegeDetails_Select";
        
        internal const string sp_SoftwareProduct_Update = "gp_SoftwareProduct_Update";
        internal const string sp_SoftwareModel_Select= "gp_SoftwareModel_Select";
        internal const string sp_SoftwareModel_Update = "gp_SoftwareModel_Update";
        /// <summary>
        /// The sp_SoftwareSerial_* constants name gp_SWSerial_* procedures, so search by the string
        /// value, not the constant name.
        /// </summary>
        internal const string sp_SoftwareSerial_Update = "gp_SWSerial_Update";
        internal const string sp_SoftwareSerial_Select = "gp_SWSerial_Select";
        internal const string sp_SoftwareSerial_UpdateStatus = "gp_SWSerial_UpdateStatus";
        internal const string sp_SWParam_Select = "gp_SWParam_Select";
        internal const string sp_SupportView = "gp_SWSerial_SupportSearch";

        internal const string sp_SWSerial_ViewDetails = "gp_SWSerial_ViewDetails";
        internal const string sp_ViewDetails = "gp_ViewDetails";
        internal const string sp_AMCMaster_Select = "gp_AMCMaster_Select";

        /// <summary>
        /// Each update procedure here returns a single scalar that the DAO hands back as text.
        /// </summary>
        internal const string sp_SWCustomer_Update = "gp_SWCustomer_Update";
        internal const string sp_SWLicense_Update = "gp_SWLicense_Update";
        internal const string sp_AMCMaster_Update = "gp_AMCMaster_Update";
        internal const string sp_AMCViewDetails = "gp_AMCViewDetails";

        internal const string sp_SWLic_Select = "gp_SWLic_Select";

        #endregion

        #region properties
        /// <summary>
        /// Read and decrypted on every access; nothing is cached in this class. The setting must
        /// hold Base64 output of Crypto.Encrypt.
        /// </summary>
        internal static string LmsConnectionString
        {
            get
            {
                // A missing key returns null, which each DAO passes to SqlDatabase. The failure
                // then surfaces through that DAO's catch with its method prefix.
                if (ConfigurationManager.AppSettings["ConnectionString"] == null)
                {
                    return null;
                }
                return
                    Crypto.Decrypt(
                    ConfigurationManager.AppSettings["ConnectionString"].ToString());
            }
        }

        #endregion

        #region Employee
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetEmployeeDetails</name>
        //<author> </author>
        //<datecreated>07/07/2011 03:35 PM</datecreated>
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
        public static DataTable GetEmployeeDetails(string employeeID)
        {
            // Returns the first result set of the employee lookup by code.
            try
            {
                return EmployeeDAO.GetEmployeeDetails(employeeID);
            }
            catch (Exception ex)
            {
                // Rethrows only ex.Message, so the DAO's "class.method:" prefix survives inside
                // the text, but the stack trace and exception type do not.
                throw new Exception(ex.Message);
            }
        }// function ends


        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetAllProductList</name>
        //<author> </author>
        //<datecreated>07/07/2011 03:35 PM</datecreated>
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
        public static DataTable GetAllProductList(int Id)
        {
            try
            {
                // Id is forwarded unchanged as the procedure's single filter value.
                return ProductDAO.GetAllProductList(Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends		

        // Function to ADD/Update Employee detail
        public static string AddModEmployee(int employeeID, string empID, string name, string password,
                                      int privilegeID, string email, DateTime expiryDate, int modifiedBy)
        {
            // The argument order must stay aligned with EmployeeDAO.AddModEmployee, which binds
            // the values by position.
            try
            {
                return
                     EmployeeDAO.AddModEmployee(employeeID, empID, name, password, privilegeID,
                    email, expiryDate, modifiedBy);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion Employee


        #region Privilege
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetPrivilegeDetails</name>
        //<author> </author>
        //<datecreated>07/07/2011 03:35 PM</datecreated>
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
        public static string GetPrivilegeDetails(int privilegeID,  int pageID)
        {
            try
            {
                // Passes both IDs through. An empty string result means the procedure returned
                // DBNull.
                return PrivilegeDAO.GetPrivilegeDetails(privilegeID, pageID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends
        #endregion // Privilege


        #region DynamicQuery
        /// <summary>
        /// The SQL text is forwarded unchanged to DynamicDAO and run as written. Only the first
        /// result set comes back.
        /// </summary>
        public static DataTable getTable(string query)
        {
            try
            {
                return DynamicDAO.getTable(query);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Same as getTable, but all result sets are returned.
        /// </summary>
        public static DataSet getDataSet(string query)
        {
            try
            {
                return DynamicDAO.getDataSet(query);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Returns the first column of the first row as text. A statement with no result makes the
        /// call fail, and that failure reaches the caller through this catch.
        /// </summary>
        public static string update(string query)
        {
            try
            {
                return DynamicDAO.update(query);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        #region Product
        // Function to ADD/Update product master.
        public static string AppUpdateProduct(int productId, string productName, 
            string productCode, bool isActive, string description)
        {
            try
            {
                // The argument order must stay aligned with ProductDAO.AppUpdateProduct, which
                // binds by position.
                return ProductDAO.AppUpdateProduct(productId, productName, productCode, 
                    isActive, description);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends
        #endregion

        #region Model
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetAllModelList</name>
        //<author> </author>
        //<datecreated>07/07/2011 03:35 PM</datecreated>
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
        public static DataTable GetAllModelList(int Id)
        {
            try
            {
                // Id is forwarded unchanged as the model procedure's filter value.
                return ModelDAO.GetAllModelList(Id);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>AddUpdateModel</name>
        //<author> </author>
        //<datecreated>07/07/2011 03:35 PM</datecreated>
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
        public static string AddUpdateModel(int Id, int softwareId,
             string modelName, string description)
        {
            try
            {
                // The argument order must stay aligned with ModelDAO.AddUpdateModel, which binds
                // by position.
                return ModelDAO.AddUpdateModel(Id, softwareId, modelName, description);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends		
        #endregion

        #region Software Serial
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>AppUpdateSoftwareSerial'</name>
        //<author></author>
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
        public static string AppUpdateSoftwareSerial(ulong ID, string cDSerial, 
            int softwareID,
            int modelID, string remarks, 
            string salesOrderNo, DateTime sODate, 
            string orderFrom, 
            string invoiceNo, 
            DateTime invoiceDate,
            int bemoLicense,
            string SIName,
            int modifiedBy,
            int amcPeriod)
        {
            try
            {
                // Fourteen values are forwarded in the order
                // SoftwareSerialDAO.AppUpdateSoftwareSerial declares them. ID is ulong here, while
                // the AMC and license methods take long serial IDs.
                return SoftwareSerialDAO.AppUpdateSoftwareSerial
                    (ID, cDSerial, softwareID, 
                     modelID, remarks, 
                     salesOrderNo, sODate, orderFrom, invoiceNo, 
                     invoiceDate, bemoLicense, SIName, modifiedBy,amcPeriod);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends         

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>SearchSoftwareSerial'</name>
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
        public static IDataReader SearchSoftwareSerial(string cDSerial)
        {
            // This wrapper has no try/catch, so exceptions reach the caller as SoftwareSerialDAO
            // throws them. The caller holds the returned reader and must dispose it.
            return SoftwareSerialDAO.SearchSoftwareSerial(cDSerial);
        }// function ends           

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>UpdateStatusSoftwareSerial'</name>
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
        //======================================================== 
        public static string UpdateStatusSoftwareSerial(ulong ID, int status, 
            int statusUpdatedBy,
            string statusRemarks)
        {
            try
            {
                // Only the message of any failure is kept when it is rethrown.
                return SoftwareSerialDAO.UpdateStatusSoftwareSerial(ID, status, 
                    statusUpdatedBy, statusRemarks);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends  

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>SearchSoftwareParam'</name>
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
        //  fnc to fetch the parameters to be sent SW by Customer License Issue
        public static IDataReader SearchSoftwareParam(string cDSerial)
        {
            // No try/catch here, unlike most wrappers. The caller must dispose the returned
            // reader.
            return SoftwareSerialDAO.SearchSoftwareParam(cDSerial);
        }// function ends    

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>SupportView'</name>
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
        public static DataTable SupportView(string keywordForsearch)
        {
            // No try/catch here, so exceptions pass through with their original type.
            return SoftwareSerialDAO.SupportView(keywordForsearch);
        }// function ends       

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>SerialViewDetails'</name>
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
        public static DataSet SerialViewDetails(ulong customerId, ulong serialId)
        {
            try
            {
                // Both IDs are ulong and are passed unchanged.
                return SoftwareSerialDAO.SerialViewDetails(customerId, serialId);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends 

        #endregion

        #region View Details
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>ViewDetails'</name>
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
        //======================================================== 
        public static DataSet ViewDetails(ulong customerId, int mode)
        {
            try
            {
                // mode is passed through unchanged, and the shape of the returned DataSet depends
                // on it.
                return SoftwareSerialDAO.ViewDetails(customerId, mode);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends         
        #endregion View Details

        #region AMC
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetAllAMC'</name>
        //<author> </author>
        //<datecreated>7/01/2010 03:35 PM</datecreated>
        //<description>
        //</description>
        //<arguments>
        //</arguments>
        //<return_type></return_type>
        //<audit Trail>
        //Date of Modification   Modified By               Description
        //<hr>h
        //---------------
        //</hr>
        //</audit Trail>
        //</Function_Header>
        //========================================================================
        public static DataTable GetAllAMC(
            DateTime startDate,
            DateTime? endDate)
        {
            try
            {
                // endDate may be null, and AMCDAO passes it to the procedure as a null value.
                return AMCDAO.GetAllAMC(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends 

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>UpdateCustomer</name>
        //<author> </author>
        //<datecreated>7/01/2010 03:35 PM</datecreated>
        //<description>
        //</description>
        //<arguments>
        //</arguments>
        //<return_type></return_type>
        //<audit Trail>
        //Date of Modification   Modified By               Description
        //<hr>h
        //---------------
        //</hr>
        //</audit Trail>
        //</Function_Header>
        //========================================================================
        public static string UpdateCustomer(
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
            try
            {
                // The DAO already returns text. Failures, including a table without a name during
                // XML writing, are rethrown with the message only.
                return LicenseDAO.UpdateCustomer(
                    softwareID,
                    customerID,
                    email,
                    name,
                    address,
                    contact,
                    phone1,
                    phone2,
                    modifiedBy, licParamList).ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends 

        public static string UpdateLicense(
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
            try
            {
                // The arguments follow LicenseDAO.UpdateLicense's signature order; the reordering
                // for the procedure happens inside that method.
                return LicenseDAO.UpdateLicense(
                    serialID,
                    softwareID,
                    customerID,
                    email,
                    name,
                    contact,
                    phone1,
                    phone2,
                    modifiedBy, 
                    version, 
                    HWID).ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends 

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>AddModifyAMCMaster</name>
        //<author> </author>
        //<datecreated>7/01/2010 03:35 PM</datecreated>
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
        public static string AddModifyAMCMaster(long serialID, DateTime lastRenewDate,
            int validityMonth, int updateBy, 
            string proposalNo, string invoiceNo, string remarks)
        {
            try
            {
                // The argument order must stay aligned with AMCDAO.AddModifyAMCMaster, which binds
                // by position.
                return AMCDAO.AddModifyAMCMaster(serialID, lastRenewDate, validityMonth, 
                    updateBy, proposalNo, invoiceNo, remarks).ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends 

        public static DataSet AMCViewDetails(long serialId)
        {
            try
            {
                // Returns every result set of gp_AMCViewDetails for the serial.
                return AMCDAO.AMCViewDetails(serialId);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends 

        #endregion

        #region License

        public static DataTable GetSwLicense(
            DateTime startDate,
            DateTime endDate)
        {
            try
            {
                // Both dates are required, unlike GetAllAMC, where the end date may be null.
                return LicenseDAO.GetSwLicense(startDate, endDate);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }// function ends         
        #endregion

    }// class ends here
}// namespace ends here
