/*
 * These tests drive the 红冲 dialog from a PrintQRCodeForm, chaining one On handler for each form
 * the test expects to meet in turn, and record box texts, cancel flags and shown message texts as
 * they go. The constructor rebuilds the database before every test and seeds one issued, posted
 * check and one issued, posted top-up, each with a negative reversal bill. Each test ends by
 * comparing what it recorded, and the rows Db reads back, against fixed expectations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Torvoza.Controls;
using Xunit;

namespace Torvoza.Eip.Tests
{
    public class SetRedBillTests
    {
        /// <summary>
        /// C001 and V001 are issued and posted; C002 and V002 reverse them.
        /// </summary>
        public SetRedBillTests()
        {
            // Resetting before seeding means every test starts from the same rows, whatever an
            // earlier test confirmed or inserted.
            Db.Reset();
            Db.Option("", "InvoiceDebug", "1");
            Db.Check("C001", 12.5M);
            // C002 is the negative bill that names C001 as its source, which is the pair the
            // dialog fills into the check and red-check boxes.
            Db.Check("C002", -12.5M, sourceBillID: "C001");
            Db.TopUp("V001", 100M);
            Db.TopUp("V002", -100M, sourceBillID: "V001");
            // Only the originals get invoice rows, so the reversal bills C002 and V002 have none,
            // and Db.Invoice("C002") stays null until a reversal is confirmed.
            Issued("CheckID", "C001", 0, 12.5M);
            Issued("VipAddValueID", "V001", 1, 100M);
        }

        private static void Issued(string column, string billID, int billType, decimal amount)
        {
            // Writes one FgsInvoice row and one InvoiceData row for the same bill and amount, both
            // marked 开具成功; @p0, @p1 and @p2 bind billID, billType and amount in that order, and
            // column picks which InvoiceData column holds the bill ID.
            Db.Execute("INSERT INTO FgsInvoice (Customer_ID, BillID, BillType, Amount, Quantity, QRCode, Status) VALUES ('S001', @p0, @p1, @p2, 1, 'QR', '开具成功');" +
                       "INSERT INTO InvoiceData (" + column + ", Customer_ID, Amount, QRCode, InvoiceStatus, Posted) VALUES (@p0, 'S001', @p2, 'QR', '开具成功', 1)",
                       billID, billType, amount);
        }

        /// <summary>
        /// Opens the 红冲 dialog as the program does: 查询状态, then 全电红冲发票信息.
        /// </summary>
        private static Ui Open()
        {
            // Tests append further On handlers to this chain for the SetRedBill dialog that this
            // last click opens.
            return new Ui()
                .On<PrintQRCodeForm>(f => Ui.Click(f, "btnQueryStatus"))
                .On<QueryStatusForm>(q => Ui.Click(q, "btnGetRed"));
        }

        private static ButtonEdit Box(Form dialog, string name)
        {
            return Ui.Find<ButtonEdit>(dialog, name);
        }

        private static string[] Boxes(Form dialog)
        {
            // The order is fixed as check, red check, top-up, red top-up, which is the order Fill
            // uses and every expected array follows.
            return new[] { "txtCheckID", "txtRedCheckID", "txtVipAddValueID", "txtRedVipAddValueID" }.Select(b => Box(dialog, b).Text).ToArray();
        }

        private static void Fill(Form dialog, params string[] texts)
        {
            string[] names = { "txtCheckID", "txtRedCheckID", "txtVipAddValueID", "txtRedVipAddValueID" };
            for (int i = 0; i < names.Length; i++)
            {
                // Texts beyond those given are blanked, so Fill(dialog) clears all four boxes, and
                // Fill(d, "C002") leaves the red-check box empty.
                Box(dialog, names[i]).Text = i < texts.Length ? texts[i] : "";
            }
        }

        /// <summary>
        /// Clears the boxes and clicks the picker button of one.
        /// </summary>
        private static void Pick(Form dialog, string box)
        {
            Fill(dialog);
            // Single throws unless the ButtonEdit holds exactly one child Button.
            Ui.Raise(Box(dialog, box).Controls.OfType<Button>().Single(), "OnClick", System.EventArgs.Empty);
        }

        private static void Choose(SelectForm select)
        {
            GridControl grid = Ui.Find<GridControl>(select, "dgGrid");
            // Always takes row 0, so each picker must list the wanted bill first.
            grid.CurrentCell = grid["BillID", 0];
            Ui.Click(select, "btnOK");
        }

        [Fact]
        public void EachPicker_FillsItsBillPair()
        {
            string[] captions = null;
            string[][] filled = new string[4][];
            List<SelectForm> pickers = new List<SelectForm>();
            int disposed = 0;
            Action<SelectForm> choose = s =>
            {
                pickers.Add(s);
                Choose(s);
            };
            Open()
                .On<SetRedBill>(d => Pick(d, "txtCheckID"))
                .On<SelectForm>(s =>
                {
                    // Records only the visible column headers, and only from the first picker.
                    captions = Ui.Find<GridControl>(s, "dgGrid").Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray();
                    choose(s);
                })
                .On<SetRedBill>(d =>
                {
                    // Picking either box of a pair fills both, reversal first, as in C002 then
                    // C001.
                    filled[0] = Boxes(d);
                    Pick(d, "txtRedCheckID");
                })
                .On<SelectForm>(choose)
                .On<SetRedBill>(d =>
                {
                    filled[1] = Boxes(d);
                    Pick(d, "txtVipAddValueID");
                })
                .On<SelectForm>(choose)
                .On<SetRedBill>(d =>
                {
                    filled[2] = Boxes(d);
                    Pick(d, "txtRedVipAddValueID");
                })
                .On<SelectForm>(choose)
                .On<SetRedBill>(d =>
                {
                    filled[3] = Boxes(d);
                    // Counted in the last step, after all four pickers have closed.
                    disposed = pickers.Count(p => p.IsDisposed);
                })
                .Run(new PrintQRCodeForm());

            Assert.Equal(new[] { "单号", "日期", "手工单号", "VIP", "冲红核销单号" }, captions);
            Assert.Equal(new[] { "C002", "C001", "", "" }, filled[0]);
            Assert.Equal(new[] { "C002", "C001", "", "" }, filled[1]);
            Assert.Equal(new[] { "", "", "V002", "V001" }, filled[2]);
            Assert.Equal(new[] { "", "", "V002", "V001" }, filled[3]);
            // Each picker is disposed once it has closed.
            Assert.Equal(4, disposed);
        }

        [Fact]
        public void ATypedBill_IsCheckedOnLeavingItsBox()
        {
            Db.Check("C003", 5M);
            // typed and boxes pair up by index: an unknown bill, an already-invoiced bill, a
            // positive bill C003, the reversal C002, an empty box, and V002 typed into the top-up
            // box.
            string[] typed = { "C404", "C001", "C003", "C002", "", "V002" };
            string[] boxes = { "txtCheckID", "txtCheckID", "txtCheckID", "txtCheckID", "txtCheckID", "txtVipAddValueID" };
            bool[] cancelled = new bool[typed.Length];
            string[][] filled = new string[typed.Length][];
            Ui ui = Open();
            for (int i = 0; i < typed.Length; i++)
            {
                // The for variable is shared by every iteration, so each handler copies its own
                // index before the lambda captures it.
                int n = i;
                ui.On<SetRedBill>(d =>
                {
                    Box(d, boxes[n]).Text = typed[n];
                    CancelEventArgs leaving = new CancelEventArgs();
                    // Raising Validating directly lets the test read Cancel back from the same
                    // args object.
                    Ui.Raise(Box(d, boxes[n]), "OnValidating", leaving);
                    cancelled[n] = leaving.Cancel;
                    filled[n] = Boxes(d);
                });
                // Only the first three entries show a message, so only they get a Reply.
                if (n < 3)
                {
                    ui.Reply();
                }
            }
            ui.Run(new PrintQRCodeForm());

            Assert.Equal(new[] { "核销单不存在!", "核销单已存在开票信息，不允许重复开票！", "核销单不合符要求!" }, ui.Messages);
            Assert.Equal(new[] { true, true, true, false, false, false }, cancelled);
            // Typing the reversal C002 also fills its source C001 into the red-check box.
            Assert.Equal(new[] { "C002", "C001", "", "" }, filled[3]);
            Assert.Equal(new[] { "", "", "", "" }, filled[4]);
            Assert.Equal(new[] { "", "", "V002", "V001" }, filled[5]);
        }

        [Fact]
        public void Confirm_RecordsTheReversalOfBothPairs()
        {
            bool stillOpen = true;
            Ui ui = Open()
                .On<SetRedBill>(d =>
                {
                    Fill(d, "C002", "C001", "V002", "V001");
                    Ui.Click(d, "btnOK");
                }).Reply()
                .On<QueryStatusForm>(q => stillOpen = Application.OpenForms.OfType<SetRedBill>().Any(d => d.Visible));
            ui.Run(new PrintQRCodeForm());

            Assert.Equal(new[] { "红冲成功!" }, ui.Messages);
            Assert.False(stillOpen);
            Assert.Equal("已红冲/1/12.50", Db.Invoice("C001"));
            Assert.Equal("已红冲/0/-12.50", Db.Invoice("C002"));
            Assert.Equal("已红冲/1/100.00", Db.Invoice("V001"));
            Assert.Equal("已红冲/0/-100.00", Db.Invoice("V002"));
            // Only C001 and V001 have FgsInvoice rows, so both pairs being reversed gives a count
            // of 2.
            Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM FgsInvoice WHERE Status = '已红冲'"));
        }

        [Fact]
        public void Confirm_IsRefusedForAMissingOrWrongPair()
        {
            // C004 has only a pending invoice, C005 has an unposted invoice with an empty QRCode,
            // and C006 is issued but has no reversal bill.
            Db.Check("C003", -5M, sourceBillID: "C004");
            Db.Check("C004", 5M);
            Db.Check("C005", 6M);
            Db.Check("C006", 7M);
            Db.Execute("INSERT INTO InvoiceData (CheckID, Customer_ID, Amount, QRCode, InvoiceStatus, Posted) VALUES" +
                       " ('C004', 'S001', 5, 'QR', '待开具发票', 0), ('C005', 'S001', 6, '', '开具成功', 0)");
            Issued("CheckID", "C006", 0, 7M);
            // Each entry is one OK attempt, and the seven attempts line up with the seven expected
            // messages in order; for example, C003 with C005 is refused with 未审核 because C005's
            // row has Posted = 0.
            string[][] pairs =
            {
                new string[0], new[] { "C002" }, new[] { "", "", "V002" }, new[] { "C001", "C006" },
                new[] { "C003", "C004" }, new[] { "C003", "C005" }, new[] { "C002", "C006" }
            };
            Ui ui = Open();
            foreach (string[] pair in pairs)
            {
                ui.On<SetRedBill>(d =>
                {
                    Fill(d, pair);
                    Ui.Click(d, "btnOK");
                }).Reply();
            }
            ui.Run(new PrintQRCodeForm());

            Assert.Equal(new[]
            {
                "核销单号或充值单号不能同时为空,请检查!", "未选择红冲核销单", "未选择红冲充值单", "核销单已存在开票信息,不允许重复开票!",
                "核销单不存在开具成功的开票信息,不充许红冲!", "冲红核销单开票信息未审核!", "单据C002不是单据C006的红冲单!"
            }, ui.Messages);
            // No refused attempt writes anything: C002 still has no invoice and C006 keeps its
            // issued row.
            Assert.Null(Db.Invoice("C002"));
            Assert.Equal("开具成功/1/7.00", Db.Invoice("C006"));
        }

        [Fact]
        public void Cancel_ClosesOnlyAfterYes()
        {
            // The starting values are the opposite of the expected ones, so an assertion fails if
            // its handler never runs.
            bool openAfterNo = false, openAfterYes = true;
            Ui ui = Open()
                .On<SetRedBill>(d => Ui.Click(d, "btnCancel")).Reply("否")
                .On<SetRedBill>(d =>
                {
                    // After answering 否 the dialog must still be visible.
                    openAfterNo = d.Visible;
                    Ui.Click(d, "btnCancel");
                }).Reply("是")
                .On<QueryStatusForm>(q => openAfterYes = Application.OpenForms.OfType<SetRedBill>().Any(d => d.Visible));
            ui.Run(new PrintQRCodeForm());

            // The same prompt is shown for both clicks.
            Assert.Equal(new[] { "未生成红冲记录,请确认是否继续取消?", "未生成红冲记录,请确认是否继续取消?" }, ui.Messages);
            Assert.True(openAfterNo);
            Assert.False(openAfterYes);
        }
    }
}
