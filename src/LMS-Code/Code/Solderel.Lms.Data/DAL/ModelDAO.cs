//<File_Header>
//'====================================================================================
//'Project Name    :    LMS
//'File Name       :    ModelDAO.cs
//'Creation Date   :    11/26/2009 4:48:19 PM
//'Description     :    Database Access Layer for Model Table
//'Audit Trail     :    Date of Modification  Modified By         Description

//'====================================================================================
//</File_Header>


using System;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;

namespace Solderel.Lms.Data.DAL
{
    /// <summary>
    /// Model list and add/update for a software product.
    /// </summary>
    internal class ModelDAO
    {
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetAllModelList</name>
        //<author> </author>
        //<datecreated>$DateTime07/07/2011 03:35 PM</datecreated>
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
        internal static DataTable GetAllModelList(int Id)
        {
            SqlDatabase sqlDb = null;
            DataTable dsResult;
            // Id is the only value sent to gp_SoftwareModel_Select. Only the first result set is
            // kept, and none at all makes Tables[0] throw.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                dsResult = 
                    sqlDb.ExecuteDataSet(DalAdapter.sp_SoftwareModel_Select, Id).Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("ModelDAO.GetAllModelList: " + ex.Message);
            }
            return dsResult;
        }// function ends

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>AddUpdateModel</name>
        //<author> </author>
        //<datecreated>$DateTime07/07/2011 03:35 PM</datecreated>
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
        internal static string AddUpdateModel(int ID, int softwareId, string modelName, string description)
        {
            SqlDatabase sqlDb = null;
            string nResult;
            // ID, softwareId, modelName and description bind in this order to
            // gp_SoftwareModel_Update. The scalar returned comes back as text, and a null scalar
            // makes ToString throw.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                nResult = 
                    sqlDb.ExecuteScalar(DalAdapter.sp_SoftwareModel_Update, 
                     ID, softwareId, modelName, description).ToString();
            }
            catch (Exception ex)
            {
                // Only the message survives, prefixed with the method name.
                throw new Exception("ModelDAO.AddUpdateModel: " + ex.Message);
            }
            return nResult;
        }// function ends		
    }//class end
}//NameSpace end
