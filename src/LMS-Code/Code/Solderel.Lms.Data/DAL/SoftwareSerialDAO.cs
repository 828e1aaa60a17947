using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
namespace Solderel.Lms.Data.DAL
{
	internal class SoftwareSerialDAO
	{
public SoftwareSerialDAO() {}
		internal static string AppUpdateSoftwareSerial(ulong ID, string cDSerial, int softwareID, int modelID, string remarks, string salesOrderNo, System.DateTime sODate, string orderFrom, string invoiceNo, System.DateTime invoiceDate, int bemoLicense, string SIName, int modifiedBy, int amcPeriod)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				return database.ExecuteScalar(DalAdapter.sp_SoftwareSerial_Update, new object[]
				{
					ID,
					cDSerial,
					softwareID,
					modelID,
					remarks,
					salesOrderNo,
					sODate,
					orderFrom,
					invoiceNo,
					invoiceDate,
					bemoLicense,
					SIName,
					modifiedBy,
					amcPeriod
				}).ToString();
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("SoftwareSerialDAO.AppUpdateSoftwareSerial: " + ex.Message);
			}
		}
		internal static System.Data.IDataReader SearchSoftwareSerial(string cDSerial)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				return database.ExecuteReader(DalAdapter.sp_SoftwareSerial_Select, new object[]
				{
					cDSerial
				});
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("SoftwareSerialDAO.SearchSoftwareSerial: " + ex.Message);
			}
		}
		internal static string UpdateStatusSoftwareSerial(ulong ID, int status, int statusUpdatedBy, string statusRemarks)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				return database.ExecuteScalar(DalAdapter.sp_SoftwareSerial_UpdateStatus, new object[]
				{
					ID,
					status,
					statusUpdatedBy,
					statusRemarks
				}).ToString();
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("SoftwareSerialDAO.UpdateStatusSoftwareSerial: " + ex.Message);
			}
		}
		internal static System.Data.IDataReader SearchSoftwareParam(string cdSerial)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				return database.ExecuteReader(DalAdapter.sp_SWParam_Select, new object[]
				{
					cdSerial
				});
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("SoftwareSerialDAO.SearchSoftwareParam: " + ex.Message);
			}
		}
		internal static System.Data.DataTable SupportView(string keywordForsearch)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				return database.ExecuteDataSet(DalAdapter.sp_SupportView, new object[]
				{
					keywordForsearch
				}).Tables[0];
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("SoftwareSerialDAO.SupportView: " + ex.Message);
			}
		}
		internal static System.Data.DataSet SerialViewDetails(ulong customerId, ulong serialId)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				return database.ExecuteDataSet(DalAdapter.sp_SWSerial_ViewDetails, new object[]
				{
					customerId,
					serialId
				});
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("SoftwareSerialDAO.SerialViewDetails: " + ex.Message);
			}
		}
		internal static System.Data.DataSet ViewDetails(ulong customerId, int mode)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				return database.ExecuteDataSet(DalAdapter.sp_ViewDetails, new object[]
				{
					customerId,
					mode
				});
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("SoftwareSerialDAO.ViewDetails: " + ex.Message);
			}
		}
	}
}
