// Stand-in for the FGS agent, the FGS server behind it and the e-invoice platform behind that,
// which cannot be had here: the calls that the forms make, done on MariaDB through MySqlConnector.
// The platform keeps one record per shop and bill in the table FgsInvoice (stubs/stubs.sql), in
// one of the states 待开具发票 and 已作废 (pre-issue) or 开具成功 and 已红冲 (invoice). The customer's
// scan, which issues the invoice, happens outside the program (see README).
using System;
using System.Configuration;
using System.Data;
using System.Text;
using MySqlConnector;

namespace Torvoza.Fgs.Agent
{
    internal static class Database
    {
        /// <summary>
        /// Runs a query whose values are passed as the parameters @p0, @p1, ...
        /// </summary>
        internal static DataSet Query(string sql, params object[] values)
        {
            using (MySqlConnection connection = Open())
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(Command(connection, sql, values)))
            {
                DataSet result = new DataSet();
                adapter.Fill(result);
                return result;
            }
        }

        /// <summary>
        /// Runs the statements of the SQL in one transaction; returns the count of rows changed.
        /// </summary>
        internal static int Execute(string sql, params object[] values)
        {
            using (MySqlConnection connection = Open())
            using (MySqlTransaction transaction = connection.BeginTransaction())
            {
                MySqlCommand command = Command(connection, sql, values);
                command.Transaction = transaction;
                int count = command.ExecuteNonQuery();
                transaction.Commit();
                return count;
            }
        }

        private static MySqlConnection Open()
        {
            MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Torvoza"].ConnectionString);
            connection.Open();
            return connection;
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }
    }

    public class Generic
    {
        /// <summary>
        /// SELECT fields FROM table WHERE 1=1 followed by the where text as given.
        /// </summary>
        public static DataSet GetTableData(string tableName, string fields, string where)
        {
            return Database.Query("SELECT " + fields + " FROM " + tableName + " WHERE 1=1 " + where);
        }
    }

    public class Invoice
    {
        private const string Pending = "待开具发票";
        private const string Voided = "已作废";
        private const string Issued = "开具成功";
        private const string Reversed = "已红冲";
        private const string NoPreInvoice = "未获取到预制信息";
        private const string NoInvoice = "未获取到发票信息";

        /// <summary>
        /// Copies the platform's status into the bills' InvoiceData rows; an issued invoice is posted.
        /// </summary>
        private const string CopyStatus =
            "UPDATE InvoiceData d JOIN FgsInvoice p ON p.Customer_ID = d.Customer_ID" +
            " AND p.BillID = IF(p.BillType = 0, d.CheckID, d.VipAddValueID)" +
            " SET d.Posted = IF(p.Status = '" + Issued + "', 1, d.Posted), d.InvoiceStatus = p.Status WHERE 1=1";

        /// <summary>
        /// The user's settlement bills (BillType 0) or top-up bills (1) in the shop, newest first.
        /// </summary>
        public static DataSet GetQueryBill(DataSet filter)
        {
            bool isCheck = Convert.ToInt32(Filter(filter, "BillType")) == 0;
            string sql = isCheck
                ? "SELECT '核销单' AS BillType, c.CheckID AS BillID, c.Manual_ID, IFNULL(SUM(g.Quantity), 0) AS Quantity," +
                  " IFNULL(SUM(g.DiscountPrice * g.Quantity), 0) AS Amount, c.VIP, c.BillDate" +
                  " FROM vn_Check c LEFT JOIN vn_CheckGoods g ON g.CheckID = c.CheckID" +
                  " WHERE c.UserNo = @p0 AND c.Customer_ID = @p1"
                : "SELECT '充值单' AS BillType, c.VipAddValueID AS BillID, c.Manual_ID, 1 AS Quantity, c.Amount, c.VIP, c.BillDate" +
                  " FROM VipAddValue c WHERE c.UserNo = @p0 AND c.Customer_ID = @p1";
            object billID = Filter(filter, "BillID");
            if (billID != null)
            {
                sql += isCheck ? " AND c.CheckID = @p2" : " AND c.VipAddValueID = @p2";
            }
            sql += isCheck ? " GROUP BY c.CheckID, c.Manual_ID, c.VIP, c.BillDate" : "";
            sql += " ORDER BY c.BillDate DESC";
            int topCount = Convert.ToInt32(Filter(filter, "TopCount"));
            if (topCount > 0)
            {
                sql += " LIMIT @p3";
            }
            return Database.Query(sql, Filter(filter, "UserNo"), Filter(filter, "Customer_ID"), billID, topCount);
        }

        /// <summary>
        /// ID/Data rows 'status' and 'message': status "0" when the bill may be pre-issued, else "1"
        /// with the reason.
        /// </summary>
        public static DataSet CheckInvoiceStatus(DataSet filter)
        {
            DataTable record = Record(Filter(filter, "Customer_ID"), Filter(filter, "BillID"));
            string message = "";
            if (record.Rows.Count > 0 && record.Rows[0]["Status"].ToString() != Pending)
            {
                message = "单据发票状态为[" + record.Rows[0]["Status"] + "],不允许开票!";
            }
            else if (record.Rows.Count == 0 && Convert.ToDecimal(Filter(filter, "Amount")) <= 0)
            {
                message = "开票金额必须大于0!";
            }
            DataTable answer = new DataTable();
            answer.Columns.Add("ID");
            answer.Columns.Add("Data");
            answer.Rows.Add("status", message == "" ? "0" : "1");
            answer.Rows.Add("message", message);
            DataSet result = new DataSet();
            result.Tables.Add(answer);
            return result;
        }

        /// <summary>
        /// Pre-issues the bill's invoice and returns the receipt's data; a bill already pre-issued
        /// gets the same data again. Null when the bill's invoice is past its pre-issue.
        /// </summary>
        public static DataSet OpenBill(DataSet filter)
        {
            object shop = Filter(filter, "Customer_ID");
            object billID = Filter(filter, "BillID");
            DataTable record = Record(shop, billID);
            if (record.Rows.Count == 0)
            {
                string billType = Filter(filter, "BillType").ToString();
                decimal amount = Convert.ToDecimal(Filter(filter, "Amount"));
                string qrCode = "FGS:" + shop + ":" + billID + ":" + amount.ToString("0.00");
                Database.Execute(
                    "INSERT INTO FgsInvoice (Customer_ID, BillID, BillType, Amount, Quantity, QRCode, Status, UserNo)" +
                    " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, '" + Pending + "', @p6);" +
                    "INSERT INTO InvoiceData (" + (billType == "0" ? "CheckID" : "VipAddValueID") + ", Customer_ID, Amount, QRCode, InvoiceStatus, Posted)" +
                    " VALUES (@p1, @p0, @p3, @p5, '" + Pending + "', 0)",
                    shop, billID, billType, amount, Convert.ToDecimal(Filter(filter, "Quantity")), qrCode, Filter(filter, "UserNo"));
            }
            else if (record.Rows[0]["Status"].ToString() != Pending)
            {
                return null;
            }
            return Database.Query(
                "SELECT IF(BillType = 0, '核销单', '充值单') AS BillType, BillID, Customer_ID, @p2 AS UserNo, @p3 AS ShopDate, Amount, Quantity, QRCode" +
                " FROM FgsInvoice WHERE Customer_ID = @p0 AND BillID = @p1",
                shop, billID, Filter(filter, "UserNo"), Filter(filter, "ShopDate"));
        }

        public static string QueryPreInvoiceStatus(string customerID, string billID)
        {
            return Lookup(customerID, billID, false, Pending, Voided, NoPreInvoice);
        }

        public static string QueryInvoiceStatus(string customerID, string billID)
        {
            return Lookup(customerID, billID, false, Issued, Reversed, NoInvoice);
        }

        public static string QueryPreInvoiceStatus2(string customerID, string billID)
        {
            return Lookup(customerID, billID, true, Pending, Voided, NoPreInvoice);
        }

        public static string QueryInvoiceStatus2(string customerID, string billID)
        {
            return Lookup(customerID, billID, true, Issued, Reversed, NoInvoice);
        }

        /// <summary>
        /// Voids a pre-issued invoice still waiting for the customer's scan.
        /// </summary>
        public static bool CancelPreInvoice(string customerID, string billID, string reason, string userID)
        {
            return ChangeStatus(customerID, billID, Pending, Voided, reason, userID);
        }

        /// <summary>
        /// Reverses an issued invoice.
        /// </summary>
        public static bool CancelInvoice(string customerID, string billID, string reason, string userID)
        {
            return ChangeStatus(customerID, billID, Issued, Reversed, reason, userID);
        }

        public static void UpdateAllInvoiceStatus()
        {
            Database.Execute(CopyStatus);
        }

        /// <summary>
        /// QueryType 0 and 1 list the user's reversal settlement bills and top-up bills, which name in
        /// SourceBillID the bill they reverse; 2 and 3 list the bills that they reverse, with the
        /// reversal bill in CancelBillID. Reversal bills that have an invoice row are left out.
        /// </summary>
        public static DataSet QueryRedBill(DataSet filter)
        {
            int queryType = Convert.ToInt32(Filter(filter, "QueryType"));
            string table = queryType % 2 == 0 ? "vn_Check" : "VipAddValue";
            string key = queryType % 2 == 0 ? "CheckID" : "VipAddValueID";
            string bill = queryType < 2 ? "r" : "s";
            string sql = queryType < 2
                ? "SELECT r." + key + " AS BillID, r.BillDate, r.Manual_ID, r.VIP, r.SourceBillID FROM " + table + " r"
                : "SELECT s." + key + " AS BillID, s.BillDate, s.Manual_ID, s.VIP, r." + key + " AS CancelBillID FROM " + table + " r" +
                  " JOIN " + table + " s ON s." + key + " = r.SourceBillID";
            sql += " WHERE r.UserNo = @p0 AND r.SourceBillID <> ''" +
                   " AND NOT EXISTS (SELECT 1 FROM InvoiceData d WHERE d." + key + " = r." + key + ")";
            object billID = Filter(filter, "BillID");
            if (billID != null)
            {
                sql += " AND " + bill + "." + key + " = @p1";
            }
            return Database.Query(sql + " ORDER BY r.BillDate DESC", Filter(filter, "UserNo"), billID);
        }

        /// <summary>
        /// Reverses the issued invoice of each red bill given (RedCheckID, RedVipAddValueID) by its
        /// reversal bill (CheckID, VipAddValueID). A table "Error" tells why nothing was done.
        /// </summary>
        public static DataSet SetRedBill(DataSet filter, string userID)
        {
            DataSet result = new DataSet();
            string error = CheckRedPair(filter, "vn_Check", "CheckID", 0) ?? CheckRedPair(filter, "VipAddValue", "VipAddValueID", 1);
            if (error != null)
            {
                DataTable errorTable = result.Tables.Add("Error");
                errorTable.Columns.Add("Data");
                errorTable.Rows.Add(error);
                return result;
            }
            StringBuilder sql = new StringBuilder();
            foreach (string key in new[] { "CheckID", "VipAddValueID" })
            {
                if (Filter(filter, key) != null)
                {
                    int billType = key == "CheckID" ? 0 : 1;
                    string red = key == "CheckID" ? "@p2" : "@p4";
                    sql.Append("INSERT INTO InvoiceData (" + key + ", Customer_ID, Amount, QRCode, InvoiceStatus, Posted)" +
                               " SELECT " + (billType == 0 ? "@p1" : "@p3") + ", Customer_ID, -Amount, '', '" + Reversed + "', 0" +
                               " FROM InvoiceData WHERE " + key + " = " + red + " LIMIT 1;");
                    sql.Append("UPDATE FgsInvoice SET Status = '" + Reversed + "', UserNo = @p0" +
                               " WHERE BillType = " + billType + " AND BillID = " + red + " AND Status = '" + Issued + "';");
                    sql.Append(CopyStatus + " AND p.BillType = " + billType + " AND p.BillID = " + red + ";");
                }
            }
            Database.Execute(sql.ToString(), userID, Filter(filter, "CheckID"), Filter(filter, "RedCheckID"),
                Filter(filter, "VipAddValueID"), Filter(filter, "RedVipAddValueID"));
            return result;
        }

        /// <summary>
        /// Null when the pair is not given or may be reversed, else why not.
        /// </summary>
        private static string CheckRedPair(DataSet filter, string table, string key, int billType)
        {
            object billID = Filter(filter, key);
            object redBillID = Filter(filter, "Red" + key);
            if (billID == null && redBillID == null)
            {
                return null;
            }
            if (Database.Query("SELECT 1 FROM " + table + " WHERE " + key + " = @p0 AND SourceBillID = @p1", billID, redBillID).Tables[0].Rows.Count == 0)
            {
                return "单据" + billID + "不是单据" + redBillID + "的红冲单!";
            }
            if (Database.Query("SELECT 1 FROM " + table + " b JOIN FgsInvoice p ON p.Customer_ID = b.Customer_ID AND p.BillID = b." + key +
                               " WHERE b." + key + " = @p0 AND p.BillType = @p1 AND p.Status = '" + Issued + "'", redBillID, billType).Tables[0].Rows.Count == 0)
            {
                return "单据" + redBillID + "的发票不是[" + Issued + "]状态,不允许红冲!";
            }
            return null;
        }

        private static bool ChangeStatus(string customerID, string billID, string from, string to, string reason, string userID)
        {
            int count = Database.Execute(
                "UPDATE FgsInvoice SET Status = @p3, Reason = @p4, UserNo = @p5 WHERE Customer_ID = @p0 AND BillID = @p1 AND Status = @p2",
                customerID, billID, from, to, reason, userID);
            if (count > 0)
            {
                Database.Execute(CopyStatus + " AND p.Customer_ID = @p0 AND p.BillID = @p1", customerID, billID);
            }
            return count > 0;
        }

        private static string Lookup(string customerID, string billID, bool wholeRecord, string status1, string status2, string notFound)
        {
            DataTable record = Database.Query("SELECT * FROM FgsInvoice WHERE Customer_ID = @p0 AND BillID = @p1 AND Status IN (@p2, @p3)",
                customerID, billID, status1, status2).Tables[0];
            if (record.Rows.Count == 0)
            {
                return notFound;
            }
            if (!wholeRecord)
            {
                return record.Rows[0]["Status"].ToString();
            }
            StringBuilder text = new StringBuilder();
            foreach (DataColumn column in record.Columns)
            {
                text.AppendLine(column.ColumnName + ": " + record.Rows[0][column]);
            }
            return text.ToString();
        }

        private static DataTable Record(object customerID, object billID)
        {
            return Database.Query("SELECT * FROM FgsInvoice WHERE Customer_ID = @p0 AND BillID = @p1", customerID, billID).Tables[0];
        }

        private static object Filter(DataSet filter, string name)
        {
            foreach (DataRow row in filter.Tables[0].Rows)
            {
                if (row["Name"].ToString() == name)
                {
                    return row["Value"];
                }
            }
            return null;
        }
    }
}
