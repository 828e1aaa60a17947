//<File_Header>
//****************************************************************************
// Project Name    :    LMS
// File Name       :    Program.cs
// Description     :    Example: adds a product and two models of it through
//                      DalAdapter, then prints the products and those models.
//****************************************************************************
//</File_Header>

using System;
using System.Data;
using Solderel.Lms.Data;

namespace LmsExample
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            string productCode = "LM-" + DateTime.Now.ToString("yyyyMMddHHmmss");
            int productId = int.Parse(DalAdapter.AppUpdateProduct(0, "License Manager",
                productCode, true, "Example product"));
            DalAdapter.AddUpdateModel(0, productId, "Standard", "One seat");
            DalAdapter.AddUpdateModel(0, productId, "Enterprise", "Whole site");

            Print("Products", DalAdapter.GetAllProductList(0));
            Print("Models of product " + productId, DalAdapter.GetAllModelList(productId));
        }

        private static void Print(string title, DataTable table)
        {
            Console.WriteLine(title + ":");
            foreach (DataRow row in table.Rows)
            {
                Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
            }
        }
    }
}
