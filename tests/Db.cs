/*
 * Gives the tests direct access to the MySQL test database and the print folder. Reset empties the
 * tables the forms read and write and removes the receipts. Check, TopUp and Option seed bills and
 * options, and Scan plays the platform's side of an invoice. Invoice, Scalar and Receipts read
 * back what a form did. Each call opens its own connection from the "Torvoza" connection string
 * and binds values by position, so a value's index in the params array is its name, @p0, @p1 and
 * so on, in the SQL.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using MySqlConnector;

namespace Torvoza.Eip.Tests
{
    /// <summary>
    /// The test database and print folder, emptied before each test.
    /// </summary>
    internal static class Db
    {
        /// <summary>
        /// Resolved from the same PrintFolder setting and base folder that DirectPrint writes into,
        /// so Receipts sees exactly the files that printing made.
        /// </summary>
        public static readonly string PrintFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["PrintFolder"]);

        public static void Reset()
        {
            // StubOption is emptied too, so InvoiceDebug, PosPrintView or shop options set by one
            // test don't carry over to the next.
            Execute("DELETE FROM vn_Check; DELETE FROM vn_CheckGoods; DELETE FROM VipAddValue; DELETE FROM InvoiceData; DELETE FROM StubOption; DELETE FROM FgsInvoice;");
            // IsOffline is static and one test sets it true; resetting it here keeps every other
            // test online.
            Regent.Generic.GenericObject.IsOffline = false;
            // Removing the whole folder makes Receipts return an empty array until something
            // prints again.
            if (Directory.Exists(PrintFolder))
            {
                Directory.Delete(PrintFolder, true);
            }
        }

        public static void Execute(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Torvoza"].ConnectionString))
            {
                connection.Open();
                Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // values[0] becomes @p0, values[1] becomes @p1, and so on. A value used twice in
                // the SQL, like the bill id in Check, is passed once.
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }

        /// <summary>
        /// A settlement bill of the test user and shop, with one line of goods worth the amount.
        /// </summary>
        public static void Check(string id, decimal amount, int minutesAgo = 0, string sourceBillID = null)
        {
            // The bill's time is NOW() minus minutesAgo, so a larger number means an older bill.
            // For example, ids C001..C006 with minutesAgo 10 - i make C006 the newest. The second
            // column after the date gets "M-" plus the id, and the goods row carries the amount.
            Execute("INSERT INTO vn_Check VALUES (@p0, 'S001', 'U001', NOW() - INTERVAL @p1 MINUTE, @p2, 'VIP1', @p3);" +
                    "INSERT INTO vn_CheckGoods VALUES (@p0, @p4, 1)", id, minutesAgo, "M-" + id, sourceBillID, amount);
        }

        public static void TopUp(string id, decimal amount, string sourceBillID = null)
        {
            // A top-up is stamped NOW() for shop S001, user U001 and VIP1, and stores its amount
            // on the top-up row itself.
            Execute("INSERT INTO VipAddValue VALUES (@p0, 'S001', 'U001', NOW(), @p1, 'VIP1', @p2, @p3)", id, "M-" + id, amount, sourceBillID);
        }

        public static void Option(string customerID, string name, string value)
        {
            Execute("INSERT INTO StubOption VALUES (@p0, @p1, @p2)", customerID, name, value);
        }

        /// <summary>
        /// The customer's scan: the platform issues the pre-issued invoice.
        /// </summary>
        public static void Scan(string billID)
        {
            // Only a row still in the waiting status changes, so scanning a bill whose pre-invoice
            // was voided, or never made, has no effect.
            Execute("UPDATE FgsInvoice SET Status = '开具成功' WHERE BillID = @p0 AND Status = '待开具发票'", billID);
        }

        /// <summary>
        /// The bill's InvoiceData row as "status/posted/amount", or null.
        /// </summary>
        public static string Invoice(string billID)
        {
            // Matching CheckID or VipAddValueID lets one id find the row of a settlement bill or
            // of a top-up. A result such as "待开具发票/0/12.50" reads as status, Posted flag and
            // amount.
            return (string)Scalar("SELECT CONCAT(InvoiceStatus, '/', Posted, '/', Amount) FROM InvoiceData WHERE CheckID = @p0 OR VipAddValueID = @p0", billID);
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Torvoza"].ConnectionString))
            {
                connection.Open();
                return Command(connection, sql, values).ExecuteScalar();
            }
        }

        public static string[] Receipts()
        {
            // Each receipt is returned as the whole text of its file, in the order GetFiles lists
            // them.
            return Directory.Exists(PrintFolder) ? Directory.GetFiles(PrintFolder).Select(File.ReadAllText).ToArray() : new string[0];
        }
    }
}
