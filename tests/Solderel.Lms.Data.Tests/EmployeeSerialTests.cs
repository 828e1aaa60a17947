//<File_Header>
//****************************************************************************
// Project Name    :    LMS
// File Name       :    EmployeeSerialTests.cs
// Description     :    Tests of employees, privileges and software serials,
//                      through DalAdapter on the lms database.
//****************************************************************************
//</File_Header>

using System;
using System.Data;
using Solderel.Lms.Data;
using Xunit;

namespace Solderel.Lms.Data.Tests
{
    /// <summary>
    /// Each test makes its own employee ID, privilege ID or serial, so it finds only its own rows
    /// in the shared database.
    /// </summary>
    public class EmployeeSerialTests
    {
        [Fact]
        public void EmployeeIsAddedChangedAndReadByEmpID()
        {
            string empID = Guid.NewGuid().ToString("N");
            DateTime expiry = new DateTime(2030, 1, 31);
            // An ID of 0 adds the employee and returns its new EmployeeID as text.
            int employeeID = int.Parse(DalAdapter.AddModEmployee(0, empID, "Asha", "pw1", 2, "a@x.in", expiry, 1));

            DataRow added = DalAdapter.GetEmployeeDetails(empID).Rows[0];
            Assert.Equal("Asha", added["Name"]);
            // ExpiryDate comes back as a DateTime equal to the value passed in.
            Assert.Equal(expiry, added["ExpiryDate"]);

            // Passing the EmployeeID back updates that employee. The single row read after shows
            // no second row was added.
            Assert.Equal(employeeID.ToString(),
                DalAdapter.AddModEmployee(employeeID, empID, "Asha K", "pw2", 3, "a@x.in", expiry, 1));
            DataTable changed = DalAdapter.GetEmployeeDetails(empID);
            Assert.Equal(1, changed.Rows.Count);
            Assert.Equal("Asha K", changed.Rows[0]["Name"]);
            Assert.Equal(3, changed.Rows[0]["PrivilegeID"]);

            // Adding another employee with an EmpID already in use fails with the
            // EmployeeDAO.AddModEmployee prefix.
            Exception ex = Assert.Throws<Exception>(() =>
                DalAdapter.AddModEmployee(0, empID, "Other", "pw", 2, "o@x.in", expiry, 1));
            Assert.StartsWith("EmployeeDAO.AddModEmployee:", ex.Message);
        }

        [Fact]
        public void PrivilegeRightsAreReadAndZeroWhereThereAreNone()
        {
            // Picks a random ID of 1000000 or more so that no existing PrivilegeDetails rows are
            // likely to match.
            int privilegeID = Random.Shared.Next(1000000, int.MaxValue);
            // update needs a value to return, so the insert is followed by SELECT ROW_COUNT().
            DalAdapter.update("INSERT INTO PrivilegeDetails (PrivilegeID, PageID, Rights) VALUES ("
                + privilegeID + ", 7, 'RW'); SELECT ROW_COUNT()");

            Assert.Equal("RW", DalAdapter.GetPrivilegeDetails(privilegeID, 7));
            // A page with no row for the privilege gives "0" rather than an empty string or an
            // error.
            Assert.Equal("0", DalAdapter.GetPrivilegeDetails(privilegeID, 8));
        }

        [Fact]
        public void SerialIsRegisteredChangedFoundAndItsStatusSet()
        {
            int productId = int.Parse(DalAdapter.AppUpdateProduct(0, "Planner", Guid.NewGuid().ToString("N"), true, ""));
            int modelId = int.Parse(DalAdapter.AddUpdateModel(0, productId, "Desk", ""));
            string cdSerial = Guid.NewGuid().ToString("N");
            DateTime day = new DateTime(2026, 3, 1);

            // An ID of 0 registers the serial. The second call with that ID changes it in place
            // and returns the same ID.
            ulong id = ulong.Parse(DalAdapter.AppUpdateSoftwareSerial(0, cdSerial, productId, modelId, "new",
                "SO-1", day, "Dealer", "INV-1", day, 1, "SI", 1, 12));
            Assert.Equal(id.ToString(), DalAdapter.AppUpdateSoftwareSerial(id, cdSerial, productId, modelId,
                "changed", "SO-2", day, "Dealer", "INV-2", day, 1, "SI", 1, 24));

            IDataReader reader = DalAdapter.SearchSoftwareSerial(cdSerial);
            Assert.True(reader.Read());
            // ID comes back as a boxed ulong, so it is compared with the parsed ulong and not with
            // an int.
            Assert.Equal(id, reader["ID"]);
            Assert.Equal("changed", reader["Remarks"]);
            Assert.Equal("Planner", reader["ProductName"]);
            Assert.Equal("Desk", reader["ModelName"]);
            Assert.False(reader.Read());
            reader.Close();

            // The result is the number of rows changed, as text: "1" for this serial and "0" for
            // an ID no serial has.
            Assert.Equal("1", DalAdapter.UpdateStatusSoftwareSerial(id, 2, 1, "blocked"));
            Assert.Equal("0", DalAdapter.UpdateStatusSoftwareSerial(ulong.MaxValue, 2, 1, "none"));

            // Registering the same serial code again with an ID of 0 fails with the
            // SoftwareSerialDAO.AppUpdateSoftwareSerial prefix.
            Exception ex = Assert.Throws<Exception>(() => DalAdapter.AppUpdateSoftwareSerial(0, cdSerial,
                productId, modelId, "", "", day, "", "", day, 0, "", 1, 0));
            Assert.StartsWith("SoftwareSerialDAO.AppUpdateSoftwareSerial: ", ex.Message);
        }
    }
}
