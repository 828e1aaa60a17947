//<File_Header>
//****************************************************************************
// Project Name    :    LMS
// File Name       :    CatalogueTests.cs
// Description     :    Tests of Crypto, products, models and dynamic queries,
//                      through DalAdapter on the lms database.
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
    /// Each test that writes gives its product a fresh Guid code in "N" form, so every run's rows
    /// have their own codes in the shared lms database.
    /// </summary>
    public class CatalogueTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheTextBack()
        {
            string text = "Server=127.0.0.1;Database=lms;User ID=lms;Password=lms";

            string encrypted = Crypto.Encrypt(text);

            // Checks that Encrypt changes the text, so a pass-through would fail here even though
            // the round trip on the next line would succeed.
            Assert.NotEqual(text, encrypted);
            Assert.Equal(text, Crypto.Decrypt(encrypted));
        }

        [Fact]
        public void ProductsAndModelsAreAddedUpdatedAndListed()
        {
            string code = Guid.NewGuid().ToString("N");
            // With an ID of 0 AppUpdateProduct adds a product and returns the new ID as text.
            // Passing that ID back updates the same row and returns the same ID.
            int productId = int.Parse(DalAdapter.AppUpdateProduct(0, "Viewer", code, true, "first"));
            Assert.Equal(productId.ToString(),
                DalAdapter.AppUpdateProduct(productId, "Viewer Pro", code, false, "second"));

            // A non-zero ID narrows the list to that product, and Single also fails if there are
            // zero rows or several. An ID of 0 lists every product.
            DataRow product = DalAdapter.GetAllProductList(productId).Rows.Cast<DataRow>().Single();
            Assert.Equal("Viewer Pro", product["ProductName"]);
            // IsActive comes back as a boxed bool, so false must be compared as an object, not as
            // 0.
            Assert.Equal(false, product["IsActive"]);
            Assert.Contains(DalAdapter.GetAllProductList(0).Rows.Cast<DataRow>(),
                row => (int)row["ProductID"] == productId);

            int modelId = int.Parse(DalAdapter.AddUpdateModel(0, productId, "Basic", "one"));
            DalAdapter.AddUpdateModel(0, productId, "Plus", "two");
            Assert.Equal(modelId.ToString(),
                DalAdapter.AddUpdateModel(modelId, productId, "Basic 2", "one"));

            DataRow[] models = DalAdapter.GetAllModelList(productId).Rows.Cast<DataRow>().ToArray();
            // The models are expected in the order they were added: "Basic" was renamed to "Basic
            // 2" after "Plus" was added, yet it still comes first.
            Assert.Equal(new[] { "Basic 2", "Plus" }, models.Select(row => (string)row["ModelName"]));
            // Each model row also carries the name of its product, and that name reflects the
            // product update made above.
            Assert.All(models, row => Assert.Equal("Viewer Pro", row["ProductName"]));
            Assert.Contains(DalAdapter.GetAllModelList(0).Rows.Cast<DataRow>(),
                row => (int)row["ModelID"] == modelId);
        }

        [Fact]
        public void DynamicQueriesWriteAndReadBack()
        {
            string code = Guid.NewGuid().ToString("N");

            // update returns the single value of the batch, here the new ProductID. An "N" Guid is
            // only hex digits, so the code fits in quotes without escaping.
            string id = DalAdapter.update("INSERT INTO SoftwareProduct (ProductName, ProductCode, IsActive) "
                + "VALUES ('Dynamic', '" + code + "', 1); SELECT LAST_INSERT_ID()");

            string query = "SELECT ProductCode FROM SoftwareProduct WHERE ProductID = " + id;
            Assert.Equal(code, DalAdapter.getTable(query).Rows[0]["ProductCode"]);
            // Two statements separated by a semicolon give two tables in the DataSet, one per
            // result set.
            DataSet dataSet = DalAdapter.getDataSet(query + "; " + query);
            Assert.Equal(2, dataSet.Tables.Count);
            Assert.Equal(code, dataSet.Tables[1].Rows[0]["ProductCode"]);
        }

        [Fact]
        public void BadDynamicQueryFailsWithTheDaoPrefix()
        {
            // A failed query comes back as a plain Exception whose message starts with the DAO
            // class and method name.
            Exception ex = Assert.Throws<Exception>(() => DalAdapter.getTable("SELECT * FROM NoSuchTable"));

            Assert.StartsWith("DynamicDAO.getTable: ", ex.Message);
        }
    }
}
