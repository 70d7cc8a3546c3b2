/*
 * Checks QueryStatusForm, which opens from PrintQRCodeForm's debug button. The constructor resets
 * the database, turns on InvoiceDebug so that button shows, and seeds bill C001 for 12.5. Each
 * test first issues C001's pre-invoice on the main form; the next step then acts on the query
 * window once it is on top.
 */
using System.Windows.Forms;
using Xunit;

namespace Torvoza.Eip.Tests
{
    public class QueryStatusFormTests
    {
        public QueryStatusFormTests()
        {
            Db.Reset();
            Db.Option("", "InvoiceDebug", "1");
            Db.Check("C001", 12.5M);
        }

        [Fact]
        public void Query_ShowsTheBillsPreInvoiceOrInvoice()
        {
            string preInvoice = null, invoice = null;
            new Ui()
                .On<PrintQRCodeForm>(f =>
                {
                    PrintQRCodeFormTests.Issue(f, "txtCheckID", "C001");
                    Ui.Click(f, "btnQueryStatus");
                })
                .On<QueryStatusForm>(q =>
                {
                    Ui.Find<TextBox>(q, "txtCheckID").Text = "C001";
                    // The check box picks the query: checked asks for the pre-invoice, unchecked
                    // for the issued invoice. Since C001 was never scanned, the invoice query is
                    // expected to find nothing.
                    Ui.Find<CheckBox>(q, "chkPreInvoice").Checked = true;
                    Ui.Click(q, "btnQuery");
                    preInvoice = Ui.Find<RichTextBox>(q, "txtResult").Text;
                    Ui.Find<CheckBox>(q, "chkPreInvoice").Checked = false;
                    Ui.Click(q, "btnQuery");
                    invoice = Ui.Find<RichTextBox>(q, "txtResult").Text;
                }).Run(new PrintQRCodeForm());

            Assert.Contains("BillID: C001", preInvoice);
            Assert.Contains("Status: 待开具发票", preInvoice);
            Assert.Equal("未获取到发票信息", invoice);
        }

        [Fact]
        public void PullStatuses_CopiesThePlatformStatusAndPostsIssuedInvoices()
        {
            new Ui()
                .On<PrintQRCodeForm>(f =>
                {
                    PrintQRCodeFormTests.Issue(f, "txtCheckID", "C001");
                    // After the scan, pulling statuses is expected to copy the issued status and
                    // set Posted to 1. The message box that follows is matched by its type name
                    // and answered with OK.
                    Db.Scan("C001");
                    Ui.Click(f, "btnQueryStatus");
                })
                .On<QueryStatusForm>(q => Ui.Click(q, "btnGetInvoiceStatus"))
                .On(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.OK)
                .Run(new PrintQRCodeForm());

            Assert.Equal("开具成功/1/12.50", Db.Invoice("C001"));
        }
    }
}
