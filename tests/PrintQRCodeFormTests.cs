/*
 * Drives PrintQRCodeForm through Ui against a freshly reset database. Each test checks what the
 * form lists in its grid, which message boxes it shows and in what order, which InvoiceData row
 * Db.Invoice reads back, and which receipt files it prints. A test chains steps: each On acts once
 * its window is on top, and each Reply answers one message box and records its text. So an
 * expected message array must match the Reply calls one to one. The helpers are internal so that
 * QueryStatusFormTests can reuse Issue.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Regent.Generic;
using Xunit;

namespace Torvoza.Eip.Tests
{
    public class PrintQRCodeFormTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so the reset runs before every test.
        /// </summary>
        public PrintQRCodeFormTests()
        {
            Db.Reset();
        }

        internal static GridControl Grid(Form form)
        {
            return Ui.Find<GridControl>(form, "dgGird");
        }

        internal static string[] BillIDs(Form form)
        {
            return Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["BillID"].Value.ToString()).ToArray();
        }

        internal static void Focus(Form form, int row)
        {
            // Setting the current cell to a row's BillID cell makes that row the grid's focused
            // row.
            Grid(form).CurrentCell = Grid(form)["BillID", row];
        }

        /// <summary>
        /// Types the bill number into a box and presses Enter.
        /// </summary>
        internal static void Enter(Form form, string box, string billID)
        {
            TextBox text = Ui.Find<TextBox>(form, box);
            text.Text = billID;
            // Raising OnKeyDown runs the form's key handling as if the user had pressed Enter in
            // the box after typing the id.
            Ui.Raise(text, "OnKeyDown", new KeyEventArgs(Keys.Return));
        }

        /// <summary>
        /// Lists the bill, focuses it and issues its invoice.
        /// </summary>
        internal static void Issue(Form form, string box, string billID)
        {
            Enter(form, box, billID);
            // The click acts on whatever row the Enter just listed. If the id matched no bill,
            // nothing is listed and the form refuses.
            Ui.Click(form, "btnPrintQRCode");
        }

        [Fact]
        public void Start_ShowsTheDebugButtonsOnlyWhenInvoiceDebugIsOne()
        {
            string[] debugButtons = { "btnCancel", "btnSetRed", "btnQueryStatus", "btnTest" };
            bool[] shown = null;
            // Without any InvoiceDebug option the form is expected to hide all four buttons.
            new Ui().On<PrintQRCodeForm>(f => shown = debugButtons.Select(b => Ui.Find<Button>(f, b).Visible).ToArray()).Run(new PrintQRCodeForm());
            Assert.Equal(new[] { false, false, false, false }, shown);

            // The customer id "" makes this a server option, the kind GetOptions reads. Its value
            // "1" is expected to show all four buttons.
            Db.Option("", "InvoiceDebug", "1");
            new Ui().On<PrintQRCodeForm>(f => shown = debugButtons.Select(b => Ui.Find<Button>(f, b).Visible).ToArray()).Run(new PrintQRCodeForm());
            Assert.Equal(new[] { true, true, true, true }, shown);
        }

        [Fact]
        public void EnterInABillBox_ListsThatBillWithCaptions()
        {
            Db.Check("C001", 12.5M);
            Db.Check("C002", 8M);
            Db.TopUp("V001", 100M);
            new Ui().On<PrintQRCodeForm>(f =>
            {
                Enter(f, "txtCheckID", "C002");
                // Only the entered bill is listed, although three bills exist.
                Assert.Equal(new[] { "C002" }, BillIDs(f));
                DataGridViewColumnCollection columns = Grid(f).Columns;
                // Only these six captions, in this order, are visible; BillDate is loaded but
                // hidden.
                Assert.Equal(new[] { "单据类型", "单号", "手工单号", "数量", "开票金额", "VIP" },
                    columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray());
                Assert.False(columns["BillDate"].Visible);

                Enter(f, "txtVipAddValue", "V001");
                Assert.Equal(new[] { "V001" }, BillIDs(f));
                // A top-up row is expected to carry its own bill type caption.
                Assert.Equal("充值单", Grid(f)["BillType", 0].Value);
            }).Run(new PrintQRCodeForm());
        }

        [Fact]
        public void SearchButtons_ListTheFiveNewestBills()
        {
            for (int i = 1; i <= 6; i++)
            {
                // C001 is 9 minutes old and C006 is 4, so the five newest run from C006 down to
                // C002, and C001 is left out.
                Db.Check("C00" + i, 10M, minutesAgo: 10 - i);
            }
            Db.TopUp("V001", 100M);
            new Ui().On<PrintQRCodeForm>(f =>
            {
                Ui.Click(f, "btnSearchCheck");
                Assert.Equal(new[] { "C006", "C005", "C004", "C003", "C002" }, BillIDs(f));
                Ui.Click(f, "btnSearchVipAddValue");
                // The top-up search lists top-ups only, not the six settlement bills.
                Assert.Equal(new[] { "V001" }, BillIDs(f));
            }).Run(new PrintQRCodeForm());
        }

        [Fact]
        public void Issue_PrintsTheQRReceiptAndRecordsThePreInvoice()
        {
            Db.Check("C001", 12.5M);
            new Ui().On<PrintQRCodeForm>(f => Issue(f, "txtCheckID", "C001")).Run(new PrintQRCodeForm());

            // Issuing records the pre-invoice in the waiting status, unposted (0), at the bill's
            // amount of 12.50.
            Assert.Equal("待开具发票/0/12.50", Db.Invoice("C001"));
            string qrCode = (string)Db.Scalar("SELECT QRCode FROM InvoiceData WHERE CheckID = 'C001'");
            Assert.NotEmpty(qrCode);
            string receipt = Assert.Single(Db.Receipts());
            // Render writes the template name first and then one "column: value" line per field.
            // That is how the receipt's start and its BillID and QRCode lines are checked.
            Assert.StartsWith("CheckInvoiceQR", receipt);
            Assert.Contains("BillID: C001", receipt);
            Assert.Contains("QRCode: " + qrCode, receipt);
        }

        [Fact]
        public void DoubleClickOnARow_IssuesThatRow()
        {
            Db.Check("C001", 12.5M);
            Db.TopUp("V001", 100M);
            string boxText = null;
            new Ui().On<PrintQRCodeForm>(f =>
            {
                Ui.Click(f, "btnSearchVipAddValue");
                // The double-click follows a search that lists only V001, so it acts on that row.
                // The expected result is V001's id in the top-up box and an invoice for V001 but
                // none for C001.
                Ui.Raise(Grid(f), "OnDoubleClick", EventArgs.Empty);
                boxText = Ui.Find<TextBox>(f, "txtVipAddValue").Text;
            }).Run(new PrintQRCodeForm());

            Assert.Equal("V001", boxText);
            Assert.Equal("待开具发票/0/100.00", Db.Invoice("V001"));
            Assert.Null(Db.Invoice("C001"));
        }

        [Fact]
        public void Issue_WithPosPrintView_PreviewsTheReceiptThatOnlyItsPrintButtonPrints()
        {
            Db.Check("C001", 12.5M);
            // PosPrintView turns printing into a preview window, which the steps pick out by its
            // title.
            Db.Option("", "PosPrintView", "1");
            string preview = null;
            new Ui().On<PrintQRCodeForm>(f => Issue(f, "txtCheckID", "C001"))
                .On(f => f.Text == "打印", f =>
                {
                    preview = f.Controls.OfType<TextBox>().Single().Text;
                    // Closing the first preview without its button must leave nothing printed; the
                    // next step checks this before Reprint opens a second preview.
                    f.Close();
                })
                .On<PrintQRCodeForm>(f =>
                {
                    Assert.Empty(Db.Receipts());
                    Ui.Click(f, "btnReprint");
                })
                .On(f => f.Text == "打印", f => Ui.Click(f.Controls.OfType<Button>().Single(b => b.Text == "打印")))
                .Run(new PrintQRCodeForm());

            Assert.Contains("BillID: C001", preview);
            // The printed file is expected to equal the previewed text, because ShowPrintPreview
            // and DirectPrint both render the same template and data.
            Assert.Equal(preview, Assert.Single(Db.Receipts()));
        }

        [Fact]
        public void Issue_IsRefusedOfflineWithoutARowForAnInvoicedBillAndWhenTheServerSaysNo()
        {
            Db.Check("C001", 12.5M);
            Db.Check("C002", 0M);
            // C001 already has an InvoiceData row, and C002's amount is zero.
            Db.Execute("INSERT INTO InvoiceData (CheckID, Customer_ID, Amount, QRCode, InvoiceStatus) VALUES ('C001', 'S001', 12.5, '', '开具成功')");
            Ui ui = new Ui()
                .On<PrintQRCodeForm>(f => Ui.Click(f, "btnPrintQRCode")).Reply()
                .On<PrintQRCodeForm>(f => Issue(f, "txtCheckID", "C404")).Reply()
                .On<PrintQRCodeForm>(f =>
                {
                    GenericObject.IsOffline = true;
                    // Offline is checked before the amount, so C002 gets the offline message
                    // first.
                    Issue(f, "txtCheckID", "C002");
                }).Reply()
                .On<PrintQRCodeForm>(f =>
                {
                    GenericObject.IsOffline = false;
                    // C002 is still listed from the step before, so going back online brings the
                    // click to the amount check.
                    Ui.Click(f, "btnPrintQRCode");
                }).Reply()
                .On<PrintQRCodeForm>(f => Issue(f, "txtCheckID", "C001")).Reply();
            ui.Run(new PrintQRCodeForm());

            Assert.Equal(new[]
            {
                "请选择开票单据!", "请选择开票单据!", "离线不允许开票!", "开票金额必须大于0!", "当前单据存在开票信息,不允许重复开票!"
            }, ui.Messages);
            // None of the five refusals records a pre-invoice or prints.
            Assert.Null(Db.Invoice("C002"));
            Assert.Empty(Db.Receipts());
        }

        [Fact]
        public void Reprint_PrintsThePreIssuedReceiptAgain()
        {
            Db.Check("C001", 12.5M);
            new Ui().On<PrintQRCodeForm>(f =>
            {
                Issue(f, "txtCheckID", "C001");
                Ui.Click(f, "btnReprint");
            }).Run(new PrintQRCodeForm());

            string[] receipts = Db.Receipts();
            Assert.Equal(2, receipts.Length);
            Assert.Equal(receipts[0], receipts[1]);
            // Reprinting prints an identical second receipt and adds no second InvoiceData row.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM InvoiceData"));
        }

        [Fact]
        public void Reprint_IsRefusedWithoutInvoiceForAManualInvoiceAndPastThePreIssue()
        {
            // The four bills hit the refusals in turn. C001 has no invoice row and C004 has a
            // manual one with an empty QR code. C002 is issued and then scanned, and C003 is
            // issued and then voided. Each refusal adds one recorded message.
            Db.Option("", "InvoiceDebug", "1");
            Db.Check("C001", 10M);
            Db.Check("C002", 20M);
            Db.Check("C003", 30M);
            Db.Check("C004", 40M);
            Db.Execute("INSERT INTO InvoiceData (CheckID, Customer_ID, Amount, QRCode, InvoiceStatus) VALUES ('C004', 'S001', 40, '', '开具成功')");
            Ui ui = new Ui()
                .On<PrintQRCodeForm>(f =>
                {
                    Enter(f, "txtCheckID", "C001");
                    Ui.Click(f, "btnReprint");
                }).Reply()
                .On<PrintQRCodeForm>(f =>
                {
                    Enter(f, "txtCheckID", "C004");
                    Ui.Click(f, "btnReprint");
                }).Reply()
                .On<PrintQRCodeForm>(f =>
                {
                    Issue(f, "txtCheckID", "C002");
                    Db.Scan("C002");
                    Ui.Click(f, "btnReprint");
                }).Reply()
                .On<PrintQRCodeForm>(f =>
                {
                    Issue(f, "txtCheckID", "C003");
                    Ui.Click(f, "btnCancel");
                }).Reply()
                .On<PrintQRCodeForm>(f => Ui.Click(f, "btnReprint")).Reply()
                .On<PrintQRCodeForm>(f =>
                {
                    // This option is keyed to shop S001, not to "". With it set, C002 is expected
                    // to be refused by its invoice status rather than with the earlier message.
                    Db.Option("S001", "Cust_BootAllInvoice", "1");
                    Enter(f, "txtCheckID", "C002");
                    Ui.Click(f, "btnReprint");
                }).Reply();
            ui.Run(new PrintQRCodeForm());

            Assert.Equal(new[]
            {
                "该单据不存在开票信息,请开票.", "该单据为手动开票，不含预制二维码.", "该单据已开具发票，发票状态为开具成功.",
                "作废成功!", "当前预制票状态为:已作废,非[待开具发票]状态.;", "单据发票状态为[开具成功],不允许开票!"
            }, ui.Messages);
            // Only the issues of C002 and C003 print; no refused reprint adds a file.
            Assert.Equal(2, Db.Receipts().Length);
        }

        [Fact]
        public void Void_CancelsAPreInvoiceOnlyWhileItWaitsForTheScan()
        {
            Db.Option("", "InvoiceDebug", "1");
            Db.Check("C001", 12.5M);
            Ui ui = new Ui()
                .On<PrintQRCodeForm>(f =>
                {
                    Issue(f, "txtCheckID", "C001");
                    // The void works while the pre-invoice still waits for its scan. The second
                    // click finds it voided and refuses.
                    Ui.Click(f, "btnCancel");
                }).Reply()
                .On<PrintQRCodeForm>(f => Ui.Click(f, "btnCancel")).Reply();
            ui.Run(new PrintQRCodeForm());

            Assert.Equal(new[] { "作废成功!", "非[待开具发票]预制票，不允许作废!" }, ui.Messages);
            // Voiding changes the status but not the Posted flag or the amount.
            Assert.Equal("已作废/0/12.50", Db.Invoice("C001"));
        }

        [Fact]
        public void DirectReversal_ReversesOnlyAnIssuedInvoice()
        {
            Db.Option("", "InvoiceDebug", "1");
            Db.Check("C001", 12.5M);
            Ui ui = new Ui()
                .On<PrintQRCodeForm>(f =>
                {
                    Issue(f, "txtCheckID", "C001");
                    // Before the scan the invoice isn't issued, so the reversal is refused. After
                    // Db.Scan the same click succeeds.
                    Ui.Click(f, "btnSetRed");
                }).Reply()
                .On<PrintQRCodeForm>(f =>
                {
                    Db.Scan("C001");
                    Ui.Click(f, "btnSetRed");
                }).Reply();
            ui.Run(new PrintQRCodeForm());

            Assert.Equal(new[] { "非[开具成功]发票，不允许红冲!", "冲成功!" }, ui.Messages);
            // A successful reversal is expected to change both the platform row and the bill's
            // InvoiceData row.
            Assert.Equal("已红冲", Db.Scalar("SELECT Status FROM FgsInvoice WHERE BillID = 'C001'"));
            Assert.StartsWith("已红冲/", Db.Invoice("C001"));
        }

        [Fact]
        public void Test_RunsItsQueriesWithoutAnyEffect()
        {
            Db.Option("", "InvoiceDebug", "1");
            Db.Check("A", 12.5M);
            // Bill "A" is seeded first; btnTest must raise no message box and record no invoice.
            Ui ui = new Ui().On<PrintQRCodeForm>(f => Ui.Click(f, "btnTest"));
            ui.Run(new PrintQRCodeForm());

            Assert.Empty(ui.Messages);
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM InvoiceData"));
        }

        [Fact]
        public void Close_ClosesTheWindow()
        {
            PrintQRCodeForm form = new PrintQRCodeForm();
            bool visibleAfterClose = true;
            new Ui().On<PrintQRCodeForm>(f =>
            {
                Ui.Click(f, "btnClose");
                // Visible is read within the same step, right after the click, while the message
                // loop is still running.
                visibleAfterClose = f.Visible;
            }).Run(form);

            Assert.False(visibleAfterClose);
        }
    }
}
