//<File_Header>
//'====================================================================================
//'Project Name    :    LMS
//'File Name       :    ProductDAO.cs
//'Creation Date   :    11/26/2009 1:15:21 PM
//'Description     :    Database Access Layer for Product Table
//'Audit Trail     :    Date of Modification  Modified By         Description

//'====================================================================================
//</File_Header>


using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace Solderel.Lms.Data.DAL
{
    /// <summary>
    /// Product list and add/update through the product stored procedures.
    /// </summary>
    internal class ProductDAO
    {
        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>GetAllProductList</name>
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
        internal static DataTable GetAllProductList(int Id)
        {
            SqlDatabase sqlDb = null;
            DataTable dsResult;
            // Id is the only value sent to gp_SoftwareProduct_Select. Only the first result set is
            // returned, and a procedure that returns none makes Tables[0] throw.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                dsResult = 
                    sqlDb.ExecuteDataSet(DalAdapter.sp_SoftwareProduct_Select,Id).Tables[0];
            }
            catch (Exception ex)
            {
                throw new Exception("ProductDAO.GetAllProductList: " + ex.Message);
            }
            return dsResult;
        }// function ends		

        //********************************************************
        //<Function>
        //<Function_Header>
        //<name>AppUpdateProduct</name>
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
        internal static string AppUpdateProduct(int productId, string productName, 
            string productCode, bool isActive, string description)
        {
            SqlDatabase sqlDb = null;
            string nResult;
            // The five values bind by position to gp_SoftwareProduct_Update, with isActive fourth.
            // A null scalar makes ToString throw inside the try.
            try
            {
                //Obtain the value of the connection string and create an instance
                //of the SQLHelper class
                sqlDb = new SqlDatabase(DalAdapter.LmsConnectionString);
                //Execute the stored procedure
                nResult = 
                    sqlDb.ExecuteScalar(DalAdapter.sp_SoftwareProduct_Update,
                                        productId, productName, productCode, isActive,description).ToString();
            }
            catch (Exception ex)
            {
                // Only the message is kept, prefixed with the method name.
                throw new Exception("ProductDAO.AppUpdateProduct: " + ex.Message);
            }
            return nResult;
        }// function ends

    }//class end
}//NameSpace end
