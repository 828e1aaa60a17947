/*
 * Runs SQL Server stored procedures for software serial records through static methods. Each call
 * builds a new SqlDatabase from DalAdapter.LmsConnectionString and passes its arguments by
 * position to the named procedure. Results come back as a scalar string, an open reader, one table
 * or a whole DataSet. Any failure is rethrown as a plain Exception that keeps only the original
 * message, prefixed with the class and method name. The methods share no state.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
namespace Solderel.Lms.Data.DAL
{
	internal class SoftwareSerialDAO
	{
		internal static string AppUpdateSoftwareSerial(ulong ID, string cDSerial, int softwareID, int modelID, string remarks, string salesOrderNo, DateTime sODate, string orderFrom, string invoiceNo, DateTime invoiceDate, int bemoLicense, string SIName, int modifiedBy, int amcPeriod)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				// Arguments bind to the procedure's parameters by position, so this order must
				// match the procedure's parameter order. ExecuteScalar yields the first column of
				// the first row. A null result would make ToString throw, which surfaces as the
				// wrapped exception.
				return database.ExecuteScalar(DalAdapter.sp_SoftwareSerial_Update,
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
					amcPeriod).ToString();
			}
			catch (Exception ex)
			{
				throw new Exception("SoftwareSerialDAO.AppUpdateSoftwareSerial: " + ex.Message);
			}
		}
		internal static IDataReader SearchSoftwareSerial(string cDSerial)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				// The reader is returned still open, so the caller owns it and must dispose it to
				// free the connection. Errors raised while reading it later are not wrapped here.
				return database.ExecuteReader(DalAdapter.sp_SoftwareSerial_Select, cDSerial);
			}
			catch (Exception ex)
			{
				throw new Exception("SoftwareSerialDAO.SearchSoftwareSerial: " + ex.Message);
			}
		}
		internal static string UpdateStatusSoftwareSerial(ulong ID, int status, int statusUpdatedBy, string statusRemarks)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				return database.ExecuteScalar(DalAdapter.sp_SoftwareSerial_UpdateStatus,
					ID,
					status,
					statusUpdatedBy,
					statusRemarks).ToString();
			}
			catch (Exception ex)
			{
				throw new Exception("SoftwareSerialDAO.UpdateStatusSoftwareSerial: " + ex.Message);
			}
		}
		internal static IDataReader SearchSoftwareParam(string cdSerial)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				return database.ExecuteReader(DalAdapter.sp_SWParam_Select, cdSerial);
			}
			catch (Exception ex)
			{
				throw new Exception("SoftwareSerialDAO.SearchSoftwareParam: " + ex.Message);
			}
		}
		internal static DataTable SupportView(string keywordForsearch)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				// Only the first result table is returned, and any further result sets are
				// dropped.
				return database.ExecuteDataSet(DalAdapter.sp_SupportView, keywordForsearch).Tables[0];
			}
			catch (Exception ex)
			{
				throw new Exception("SoftwareSerialDAO.SupportView: " + ex.Message);
			}
		}
		internal static DataSet SerialViewDetails(ulong customerId, ulong serialId)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				// All result sets come back in one DataSet, so callers read each table by index.
				return database.ExecuteDataSet(DalAdapter.sp_SWSerial_ViewDetails,
					customerId,
					serialId);
			}
			catch (Exception ex)
			{
				throw new Exception("SoftwareSerialDAO.SerialViewDetails: " + ex.Message);
			}
		}
		internal static DataSet ViewDetails(ulong customerId, int mode)
		{
			try
			{
				SqlDatabase database = new SqlDatabase(DalAdapter.LmsConnectionString);
				// The mode value is passed through unchanged, and its meaning is decided by the
				// procedure.
				return database.ExecuteDataSet(DalAdapter.sp_ViewDetails,
					customerId,
					mode);
			}
			catch (Exception ex)
			{
				throw new Exception("SoftwareSerialDAO.ViewDetails: " + ex.Message);
			}
		}
	}
}
