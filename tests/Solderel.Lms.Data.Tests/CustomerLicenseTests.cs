//<File_Header>
//****************************************************************************
// Project Name    :    LMS
// File Name       :    CustomerLicenseTests.cs
// Description     :    Tests of customers, licence parameters, licences, support
//                      views and AMC, through DalAdapter on the lms database.
//****************************************************************************
//</File_Header>

using System;
using System.Data;
using System.Linq;
using Solderel.Lms.Data;
using Xunit;

namespace Solderel.Lms.Data.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor gives every test its own
    /// product, model and serial.
    /// </summary>
    public class CustomerLicenseTests
    {
        private int productId;
        private string cdSerial = Guid.NewGuid().ToString("N");
        /// <summary>
        /// Kept unsigned because SerialViewDetails takes a ulong, while most other DalAdapter
        /// methods take a long, which is why it is cast at those calls.
        /// </summary>
        private ulong serialId;

        public CustomerLicenseTests()
        {
            productId = int.Parse(DalAdapter.AppUpdateProduct(0, "Scheduler", Guid.NewGuid().ToString("N"), true, ""));
            int modelId = int.Parse(DalAdapter.AddUpdateModel(0, productId, "Lite", ""));
            DateTime day = new DateTime(2026, 5, 4);
            // An ID of 0 registers a new serial, and the returned ID is parsed as unsigned.
            serialId = ulong.Parse(DalAdapter.AppUpdateSoftwareSerial(0, cdSerial, productId, modelId, "",
                "SO-" + cdSerial, day, "Dealer", "INV-7", day, 0, "SI", 1, 12));
        }

        /// <summary>
        /// Builds a table named tableName with ParamName and ParamValue columns, taking nameValues
        /// as alternating name and value. ("Seats", "5", "Expiry", "2027") gives two rows. An odd
        /// count reads past the end of the array.
        /// </summary>
        private static DataTable ParamTable(string tableName, params string[] nameValues)
        {
            DataTable table = new DataTable(tableName);
            table.Columns.Add("ParamName");
            table.Columns.Add("ParamValue");
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                table.Rows.Add(nameValues[i], nameValues[i + 1]);
            }
            return table;
        }

        [Fact]
        public void CustomerParametersAreReplacedAndSentForTheSerial()
        {
            // The first call adds the customer with two parameters. The second passes the same
            // customer with only Seats, and the reads below show Expiry is gone, so parameters are
            // replaced rather than merged.
            long customerId = long.Parse(DalAdapter.UpdateCustomer(productId, 0, "c@x.in", "Kiran", "Pune",
                "Ravi", "111", "222", 1, ParamTable("LicParam", "Seats", "5", "Expiry", "2027")));
            Assert.Equal(customerId.ToString(), DalAdapter.UpdateCustomer(productId, customerId, "c@x.in",
                "Kiran", "Pune", "Ravi", "111", "222", 1, ParamTable("LicParam", "Seats", "10 & <more>")));
            // Parameters are looked up by serial, so a licence is issued first to tie this serial
            // to the customer.
            DalAdapter.UpdateLicense((long)serialId, productId, customerId, "c@x.in", "Kiran", "Ravi",
                "111", "222", 1, "1.0", "HW-1");

            IDataReader reader = DalAdapter.SearchSoftwareParam(cdSerial);
            Assert.True(reader.Read());
            Assert.Equal("Seats", reader["ParamName"]);
            Assert.Equal("10 & <more>", reader["ParamValue"]);
            Assert.False(reader.Read());
            reader.Close();

            // The same call with an empty table name is expected to fail with the
            // LicenseDAO.UpdateCustomer prefix.
            Exception ex = Assert.Throws<Exception>(() => DalAdapter.UpdateCustomer(productId, customerId,
                "c@x.in", "Kiran", "Pune", "Ravi", "111", "222", 1, ParamTable("", "Seats", "1")));
            Assert.StartsWith("LicenseDAO.UpdateCustomer: ", ex.Message);
        }

        [Fact]
        public void LicencesAreIssuedAndListedBetweenDates()
        {
            // A customer ID of 0 makes UpdateLicense create the customer. The returned value is
            // the licence ID, not the customer ID, so the customer is found through the serial
            // below.
            string first = DalAdapter.UpdateLicense((long)serialId, productId, 0, "n@x.in", "Neha", "Neha",
                "333", "", 1, "2.0", "HW-A");
            long customerId = CustomerOfSerial();
            string second = DalAdapter.UpdateLicense((long)serialId, productId, customerId, "n@x.in", "Neha S",
                "Neha", "333", "", 1, "2.1", "HW-B");

            // A window of five minutes either side of now takes in both licences just issued.
            // Filtering by serial drops rows from other tests in the same window.
            DataRow[] issued = DalAdapter.GetSwLicense(DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5))
                .Rows.Cast<DataRow>().Where(row => (string)row["CDSerial"] == cdSerial).ToArray();
            Assert.Equal(new[] { first, second }, issued.Select(row => row["LicenseID"].ToString()));
            // Both rows show "Neha S", the name given in the second call, so the list shows the
            // customer's current name for every licence.
            Assert.All(issued, row => Assert.Equal("Neha S", row["Name"]));
            Assert.Equal("HW-B", issued[1]["HWID"]);
            // A window long past must list nothing for this serial.
            Assert.DoesNotContain(DalAdapter.GetSwLicense(new DateTime(2000, 1, 1), new DateTime(2000, 12, 31))
                .Rows.Cast<DataRow>(), row => (string)row["CDSerial"] == cdSerial);

            // No serial has the ID long.MaxValue, so issuing a licence against it fails with the
            // LicenseDAO.UpdateLicense prefix.
            Exception ex = Assert.Throws<Exception>(() => DalAdapter.UpdateLicense(long.MaxValue, productId,
                customerId, "n@x.in", "Neha S", "Neha", "333", "", 1, "2.1", "HW-C"));
            Assert.StartsWith("LicenseDAO.UpdateLicense: ", ex.Message);
        }

        [Fact]
        public void SupportSearchAndDetailViewsShowTheSerial()
        {
            // Appending the serial makes the name unique, so the rows found below belong to this
            // test.
            string name = "Meera " + cdSerial;
            DalAdapter.UpdateLicense((long)serialId, productId, 0, "m@x.in", name, "Meera", "444", "", 1,
                "3.0", "HW-M");
            ulong customerId = (ulong)CustomerOfSerial();

            // Substring(4, 20) is a middle slice of the 32-character serial. Finding exactly one
            // row shows SupportView matches part of a serial.
            DataRow found = DalAdapter.SupportView(cdSerial.Substring(4, 20)).Rows.Cast<DataRow>().Single();
            Assert.Equal(cdSerial, found["CDSerial"]);
            Assert.Equal(name, found["Name"]);
            Assert.Equal("Scheduler", found["ProductName"]);

            DataSet serialView = DalAdapter.SerialViewDetails(customerId, serialId);
            // SerialViewDetails gives three tables: the model in table 0, the customer in table 1
            // and the licence with its HWID in table 2.
            Assert.Equal(3, serialView.Tables.Count);
            Assert.Equal("Lite", serialView.Tables[0].Rows[0]["ModelName"]);
            Assert.Equal(name, serialView.Tables[1].Rows[0]["Name"]);
            Assert.Equal("HW-M", serialView.Tables[2].Rows[0]["HWID"]);

            // The second argument picks the view. With 1, table 1 lists serials, and with 2 it
            // lists licences. Table 0 holds the customer in both.
            DataSet serials = DalAdapter.ViewDetails(customerId, 1);
            Assert.Equal(name, serials.Tables[0].Rows[0]["Name"]);
            Assert.Equal(cdSerial, serials.Tables[1].Rows.Cast<DataRow>().Single()["CDSerial"]);
            DataSet licences = DalAdapter.ViewDetails(customerId, 2);
            Assert.Equal("HW-M", licences.Tables[1].Rows.Cast<DataRow>().Single()["HWID"]);
        }

        [Fact]
        public void AmcIsAddedRenewedShownAndListedByExpiry()
        {
            DalAdapter.AddModifyAMCMaster((long)serialId, new DateTime(2026, 1, 15), 12, 1, "P-1", "I-1", "first");
            // AMC rows are keyed by serial. A second call for the same serial updates the row and
            // returns the serial ID, and Single below confirms there is only one row.
            Assert.Equal(serialId.ToString(), DalAdapter.AddModifyAMCMaster((long)serialId,
                new DateTime(2027, 1, 15), 6, 1, "P-2", "I-2", "renewed"));

            DataSet view = DalAdapter.AMCViewDetails((long)serialId);
            DataRow amc = view.Tables[0].Rows.Cast<DataRow>().Single();
            // Expiry is the renewal start plus its 6 months: January 15 plus 6 months is July 15.
            // The first call's 12 months no longer count.
            DateTime expiry = new DateTime(2027, 7, 15);
            Assert.Equal(expiry, amc["ExpiryDate"]);
            Assert.Equal("P-2", amc["ProposalNo"]);
            Assert.Equal(cdSerial, view.Tables[1].Rows[0]["CDSerial"]);

            // The range starts a day before expiry. An end a day after expiry lists the serial, an
            // end a day before it does not, and a null end sets no upper bound.
            Func<DateTime?, bool> listed = endDate => DalAdapter.GetAllAMC(expiry.AddDays(-1), endDate)
                .Rows.Cast<DataRow>().Any(row => (string)row["CDSerial"] == cdSerial);
            Assert.True(listed(expiry.AddDays(1)));
            Assert.False(listed(expiry.AddDays(-1)));
            Assert.True(listed(null));
        }

        /// <summary>
        /// Assumes the serial already has a row with a customer: Read's result is not checked, and
        /// the cast needs CustomerID to come back as a boxed long.
        /// </summary>
        private long CustomerOfSerial()
        {
            IDataReader reader = DalAdapter.SearchSoftwareSerial(cdSerial);
            reader.Read();
            long customerId = (long)reader["CustomerID"];
            reader.Close();
            return customerId;
        }
    }
}
