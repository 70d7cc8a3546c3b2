/*
 * Looks up bills of two kinds, type 0 ("核销单") and type 1 ("充值单"), lists them in a grid, and issues
 * or reprints a QR-code invoice for the focused row. Lookups go through QueryBill, which replaces
 * _dtBillList and binds it to the grid. The issue and reprint handlers both need that list and a
 * focused row. They read the bill ID, type, quantity and amount from the row and build the same
 * filter DataSet. That set goes first to a status check and then to OpenBill, whose result is
 * previewed or printed. Extra buttons, shown only in debug mode, query status, void pre-made
 * invoices or reverse issued ones for the focused row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using Regent.Generic;
using Regent.Generic.GlobalRegent;
using Regent.LocalBusiness;
using DevExpress.XtraEditors;
using Regent.Business;

namespace Torvoza.Eip
{
    /// <summary>
    /// 扫描二维码打印发票
    /// </summary>
    public partial class PrintQRCodeForm : Regent.Windows.FormDialogRegent
    {
        /// <summary>
        /// Result of the latest QueryBill call and the grid's data source. It stays null until the
        /// first lookup, and the issue and reprint handlers refuse to run while it is null. Each
        /// lookup replaces it with a new table.
        /// </summary>
        private DataTable _dtBillList = null;

        /// <summary>
        /// Options reader created once per form. It is read on load for "InvoiceDebug" and before
        /// each print for "PosPrintView".
        /// </summary>
        private Regent.Generic.WebServiceRegentGeneric _WsRegentGeneric = new Regent.Generic.WebServiceRegentGeneric();

        public PrintQRCodeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The four debug buttons are visible only when the "InvoiceDebug" option is exactly "1".
        /// Any other value, empty included, hides them. Search, issue, reprint and close are always
        /// shown.
        /// </summary>
        private void PrintQRCodeForm_Load(object sender, EventArgs e)
        {
         
            bool bIsDebug = _WsRegentGeneric.GetOptions("InvoiceDebug") == "1";
            btnCancel.Visible = bIsDebug;
            btnSetRed.Visible = bIsDebug;
            btnQueryStatus.Visible = bIsDebug;
            btnTest.Visible = bIsDebug;
        }

        private void gvGrid_DoubleClick(object sender, EventArgs e)
        {

            // Any BillType other than "核销单" is treated as a top-up bill, so its ID goes into the
            // second text box.
            if (GenericObject.ConvertToString(gvGrid.GetFocusedRowCellValue("BillType")) == "核销单")
            {
                txtCheckID.Text = GenericObject.ConvertToString(gvGrid.GetFocusedRowCellValue("BillID"));
            }
            else
            {
                txtVipAddValue.Text = GenericObject.ConvertToString(gvGrid.GetFocusedRowCellValue("BillID"));
            }
            // Setting the text box does not start a lookup. The issue handler works from the
            // focused grid row, not from the text, so a double-click issues an invoice for the row
            // that was clicked.
            btnPrintQRCode_Click(null, null);
        }

        private void txtCheckID_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter with a non-empty box starts a lookup. TopCount keeps its default of 0, so
            // the query is filtered by this ID and not limited by count.
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(txtCheckID.Text))
                {
                    QueryBill(0, txtCheckID.Text);
                }
            }
        }

        private void txtVipAddValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as the check-bill box but with bill type 1. For example, Enter with "X" sends
            // BillType 1 and BillID "X" and no TopCount.
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(txtVipAddValue.Text))
                {
                    QueryBill(1, txtVipAddValue.Text);
                }
            }
        }

        private void btnSearchCheck_Click(object sender, EventArgs e)
        {
            // An empty ID means no BillID filter is added. TopCount 5 asks for the five most
            // recent bills, as the button text says.
            QueryBill(0, string.Empty,5);
        }

        private void btnSearchVipAddValue_Click(object sender, EventArgs e)
        {
            QueryBill(1, string.Empty, 5);
        }
       
        /// <summary>
        /// 开具发票打印小票
        /// </summary>
        private void btnPrintQRCode_Click(object sender, EventArgs e)
        {
            // The offline test comes first, so no server call is made while offline.
            if(GenericObject.IsOffline)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("离线不允许开票!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            if (_dtBillList ==null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择开票单据!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            // A negative handle means no data row is focused, for example when the grid is empty
            // or a group row has focus.
            if (gvGrid.FocusedRowHandle < 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择开票单据!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            int intBillType=0;
            string billID = string.Empty;
            decimal Amount = 0.0M;
            decimal Quantity = 0.0M;
            // If GetDataRow returns null, billID stays empty and the type stays 0. The duplicate
            // check below is then skipped, and the later vn_Check lookup runs with an empty ID.
            DataRow row = gvGrid.GetDataRow(gvGrid.FocusedRowHandle);
            if (row != null)
            {
                DataTable dataTable = null;
                billID = row["BillID"].ToString();
                if (row["BillType"].ToString() == "核销单")
                {
                    intBillType = 0;
                    // Single quotes in the ID are doubled so the value stays inside the SQL string
                    // literal. The lookup is on InvoiceData, so any row already stored for this
                    // bill stops the issue below.
                    dataTable = Torvoza.Fgs.Agent.Generic.GetTableData("InvoiceData", "*", "AND CheckID='" + billID.Replace("'", "''") + "'").Tables[0];
                }
                else
                {
                    intBillType = 1;
                    dataTable = Torvoza.Fgs.Agent.Generic.GetTableData("InvoiceData", "*", "AND VipAddValueID='" + billID.Replace("'", "''") + "'").Tables[0];
                }
                // 已经开票的不需要开票
                if (dataTable.Rows.Count > 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("当前单据存在开票信息,不允许重复开票!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                // These row values are sent later as strings through decimal.ToString. That call
                // uses the current culture and keeps the scale, so 12.50 becomes "12.50" where the
                // separator is a dot.
                Quantity = Torvoza.Core.ConvertService.ConvertToDecimal(row["Quantity"]);
                Amount = Torvoza.Core.ConvertService.ConvertToDecimal(row["Amount"]);
            }
            try
            {
                // When the shop's "Cust_BootAllInvoice" value is "1", a wait dialog is shown for
                // about one second. Nothing else in this handler depends on the flag.
                bool IsBootAllInvoice = ChannelOptions.GetCustomerValue(GlobalRegentObject.ShopID, "Cust_BootAllInvoice") == "1";
                if (IsBootAllInvoice)
                {
                    using (WaitDialogForm Dialog = new WaitDialogForm("获取全电开票二维码", "请稍候"))
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                DataTable dataTable = null;
                DataTable dtInvoiceTitle = null;
                // intBillType is only ever 0 or 1, so exactly one of these two existence checks
                // runs. A missing source bill stops the handler before any invoice call.
                if (intBillType == 0)
                {
                    dtInvoiceTitle = Torvoza.Fgs.Agent.Generic.GetTableData("vn_Check", "*", " AND CheckID = '" + billID.Replace("'", "''") + "'").Tables[0];
                    if (dtInvoiceTitle.Rows.Count == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("核销单不存在!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }
                if (intBillType == 1)
                {
                    dtInvoiceTitle = Torvoza.Fgs.Agent.Generic.GetTableData("VipAddValue", "*", " AND VipAddValueID = '" + billID.Replace("'", "''") + "'").Tables[0];
                    if (dtInvoiceTitle.Rows.Count == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("充值单不存在!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }

                DataSet dsBill = null;
                // 设置开票所需参数
                DataSet dsTitle = BusinessCommon.GetFilterDataSet();
                DataTable dtTitle = dsTitle.Tables[0];
                // These seven entries form the request for both CheckInvoiceStatus and OpenBill.
                // BillType goes in as the string "0" or "1", while QueryBill passes the int. The
                // reprint handler builds the identical set.
                BusinessCommon.AddFilter("BillType", intBillType.ToString(), dtTitle);
                BusinessCommon.AddFilter("BillID", billID, dtTitle);
                BusinessCommon.AddFilter("Customer_ID", GlobalRegentObject.ShopID, dtTitle);
                BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, dtTitle);
                BusinessCommon.AddFilter("ShopDate", GlobalRegentObject.ShopDate, dtTitle);
                BusinessCommon.AddFilter("Amount", Amount.ToString(), dtTitle);
                BusinessCommon.AddFilter("Quantity", Quantity.ToString(), dtTitle);

                using (WaitDialogForm waitDialog = new WaitDialogForm("正在获取单据开票状态.", "请稍候"))
                {
                    string errorMessage = string.Empty;
                    // The reply is a table of ID/Data rows. The handler stops only when there is
                    // exactly one 'status' row and its Data is not "0". An empty table, a missing
                    // status row or duplicate status rows all let issuing go on.
                    DataSet dsReturn = Torvoza.Fgs.Agent.Invoice.CheckInvoiceStatus(dsTitle);
                    dataTable = dsReturn.Tables[0];
                    if (dataTable.Rows.Count > 0)
                    {
                        DataRow[] status = dataTable.Select("ID = 'status'");
                        if (status.Length == 1)
                        {
                            if (status[0]["Data"].ToString() != "0")
                            {
                                // The wait dialog is closed before the message box so the message
                                // is not shown under it. The text comes from the first 'message'
                                // row, which must exist whenever the status is non-zero.
                                waitDialog.Close();
                                status = dataTable.Select("ID = 'message'");
                                errorMessage = status[0]["Data"].ToString();
                                DevExpress.XtraEditors.XtraMessageBox.Show(errorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                }
                using (WaitDialogForm waitDialog = new WaitDialogForm("正在开票.", "请稍候"))
                {
                    // OpenBill gets the same dsTitle that passed the status check. A null result
                    // means nothing is printed and no message is shown.
                    dsBill = Torvoza.Fgs.Agent.Invoice.OpenBill(dsTitle);
                }
                // 打印票头
                if (dsBill != null)
                {
                    // An option value of "1", after trimming, opens a preview with a "打印" caption.
                    // Any other value prints straight away. Both paths use the "CheckInvoiceQR"
                    // template with the returned DataSet.
                    if (_WsRegentGeneric.GetOptions("PosPrintView").Trim() == "1")
                    {
                        Regent.Print.ModulePrint.ShowPrintPreview("CheckInvoiceQR", "", dsBill, "打印");
                    }
                    else
                    {
                        Regent.Print.ModulePrint.DirectPrint("CheckInvoiceQR", "", dsBill);
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the filter from the bill type, the current user and the shop. BillID is added
        /// only when non-empty and TopCount only when above zero. For example, btnSearchCheck sends
        /// BillType 0, UserNo, Customer_ID and TopCount 5. The returned first table replaces
        /// _dtBillList and becomes the grid source. Its focused row is what the issue and reprint
        /// handlers read.
        /// </summary>
        private void QueryBill(int intBillType, string billID,int TopCount = 0)
        {
            DataSet dsTitle = BusinessCommon.GetFilterDataSet();
            DataTable dtTitle = dsTitle.Tables[0];
            BusinessCommon.AddFilter("BillType", intBillType, dtTitle);
            BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, dtTitle);
            BusinessCommon.AddFilter("Customer_ID", GlobalRegentObject.ShopID, dtTitle);
            if (!string.IsNullOrEmpty(billID))
            {
                BusinessCommon.AddFilter("BillID", billID, dtTitle);
            }
            if (TopCount > 0)
            {
                BusinessCommon.AddFilter("TopCount",TopCount, dtTitle);
            }
            using (WaitDialogForm waitDialog = new WaitDialogForm("正在检查单据列表", "请稍候"))
            {
                _dtBillList = Torvoza.Fgs.Agent.Invoice.GetQueryBill(dsTitle).Tables[0];
                dgGird.DataSource = _dtBillList;

            }
            // Captions are set after binding because binding creates the columns. The returned
            // table must contain every name used here. BillType, BillID, Quantity and Amount are
            // also read by name from the focused row in the handlers.
            gvGrid.Columns["BillType"].Caption = "单据类型";
            gvGrid.Columns["BillID"].Caption = "单号";
            gvGrid.Columns["Manual_ID"].Caption = "手工单号";
            gvGrid.Columns["Quantity"].Caption = "数量";
            gvGrid.Columns["Amount"].Caption = "开票金额";
            gvGrid.Columns["VIP"].Caption = "VIP";
            gvGrid.Columns["BillDate"].Caption = "单据日期";
            gvGrid.Columns["BillDate"].Visible = false;
            gvGrid.OptionsBehavior.Editable = false;

        }

        /// <summary>
        /// Runs the same guards and row reading as the issue handler. The invoice check is the
        /// opposite, though: reprinting needs an existing InvoiceData row, where issuing needs
        /// none.
        /// </summary>
        private void btnReprint_Click(object sender, EventArgs e)
        {
            if (GenericObject.IsOffline)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("离线不允许开票!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            if (_dtBillList == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择开票单据!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            if (gvGrid.FocusedRowHandle < 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择开票单据!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            int intBillType = 0;
            string billID = string.Empty;
            decimal Amount = 0.0M;
            decimal Quantity = 0.0M;
            // With a null row, billID stays empty and the InvoiceData lookup below finds no rows,
            // so the "please issue" message is shown.
            DataRow row = gvGrid.GetDataRow(gvGrid.FocusedRowHandle);
            if (row != null)
            {
                if (row["BillType"].ToString() == "核销单")
                {
                    intBillType = 0;
                }
                else
                {
                    intBillType = 1;
                }
                billID = row["BillID"].ToString();
                Quantity = Torvoza.Core.ConvertService.ConvertToDecimal(row["Quantity"]);
                Amount = Torvoza.Core.ConvertService.ConvertToDecimal(row["Amount"]);
            }
            try
            {
                DataTable dataTable = null;
                if (intBillType == 0)
                {
                    dataTable = Torvoza.Fgs.Agent.Generic.GetTableData("InvoiceData", "*", "AND CheckID = '" + billID.Replace("'", "''") + "'").Tables[0];
                    if (dataTable.Rows.Count == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("该单据不存在开票信息,请开票.", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }
                if (intBillType == 1)
                {
                    dataTable = Torvoza.Fgs.Agent.Generic.GetTableData("InvoiceData", "*", "AND VipAddValueID = '" + billID.Replace("'", "''") + "'").Tables[0];
                    if (dataTable.Rows.Count == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("该单据不存在开票信息,请开票.", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }

                }
                // Only the first InvoiceData row is checked. An empty QRCode marks a manually
                // issued invoice, which has no pre-made code to reprint.
                if (String.IsNullOrEmpty(dataTable.Rows[0]["QRCode"].ToString()))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("该单据为手动开票，不含预制二维码.", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                // The pre-invoice status checks run only when the shop flag is not "1". With the
                // flag set, the handler goes straight to the status check and OpenBill.
                bool IsBootAllInvoice = ChannelOptions.GetCustomerValue(GlobalRegentObject.ShopID, "Cust_BootAllInvoice") == "1";
                //不是全电开票的才校验发票状态
                if (!IsBootAllInvoice)
                {
                    // 重打印时，预制票的状态校验
                    string preInvoiceStatus = Torvoza.Fgs.Agent.Invoice.QueryPreInvoiceStatus(GlobalRegentObject.ShopID, billID);
                    // This exact text means no pre-made record was found. The handler then shows
                    // the issued invoice's status and stops.
                    if (preInvoiceStatus == "未获取到预制信息")
                    {
                        // 获取开票数据状态
                        string IvcStatus = Torvoza.Fgs.Agent.Invoice.QueryInvoiceStatus(GlobalRegentObject.ShopID, billID);
                        DevExpress.XtraEditors.XtraMessageBox.Show("该单据已开具发票，发票状态为" + IvcStatus + ".", "提示",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                    // 确定为"待开具发票"才可重开预制票。
                    if (preInvoiceStatus != "待开具发票")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("当前预制票状态为:" + preInvoiceStatus + ",非[待开具发票]状态.;", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }
                // From here on the code matches the issue handler: same seven filters, same status
                // check, and a fresh OpenBill call whose result is printed or previewed by the
                // same option.
                DataSet dsBill = null;
                // 设置开票所需参数
                DataSet dsTitle = BusinessCommon.GetFilterDataSet();
                DataTable dtTitle = dsTitle.Tables[0];
                BusinessCommon.AddFilter("BillType", intBillType.ToString(), dtTitle);
                BusinessCommon.AddFilter("BillID", billID, dtTitle);
                BusinessCommon.AddFilter("Customer_ID", GlobalRegentObject.ShopID, dtTitle);
                BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, dtTitle);
                BusinessCommon.AddFilter("ShopDate", GlobalRegentObject.ShopDate, dtTitle);
                BusinessCommon.AddFilter("Amount", Amount.ToString(), dtTitle);
                BusinessCommon.AddFilter("Quantity", Quantity.ToString(), dtTitle);

                using (WaitDialogForm waitDialog = new WaitDialogForm("正在获取单据开票状态.", "请稍候"))
                {
                    string errorMessage = string.Empty;
                    DataSet dsReturn = Torvoza.Fgs.Agent.Invoice.CheckInvoiceStatus(dsTitle);
                    dataTable = dsReturn.Tables[0];
                    if (dataTable.Rows.Count > 0)
                    {
                        DataRow[] status = dataTable.Select("ID = 'status'");
                        if (status.Length == 1)
                        {
                            if (status[0]["Data"].ToString() != "0")
                            {
                                waitDialog.Close();
                                status = dataTable.Select("ID = 'message'");
                                errorMessage = status[0]["Data"].ToString();
                                DevExpress.XtraEditors.XtraMessageBox.Show(errorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                }
                using (WaitDialogForm waitDialog = new WaitDialogForm("正在开票.", "请稍候"))
                {
                    dsBill = Torvoza.Fgs.Agent.Invoice.OpenBill(dsTitle);
                }
                // 打印票头
                if (dsBill != null)
                {
            
                    if (_WsRegentGeneric.GetOptions("PosPrintView").Trim() == "1")
                    {
                        Regent.Print.ModulePrint.ShowPrintPreview("CheckInvoiceQR", "", dsBill, "打印");
                    }
                    else
                    {
                        Regent.Print.ModulePrint.DirectPrint("CheckInvoiceQR", "", dsBill);
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Needs only a focused row, not a prior lookup check. The status is checked before the
        /// void request, and only "待开具发票" may be voided.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (gvGrid.FocusedRowHandle < 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择作废单据!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            DataRow rowSelected = gvGrid.GetDataRow(gvGrid.FocusedRowHandle);
            // The bill ID is lowercased before it goes to both QueryPreInvoiceStatus and
            // CancelPreInvoice.
            string billID = rowSelected["BillID"].ToString().ToLower();

            using (WaitDialogForm Dialog = new WaitDialogForm("正在作废预制票", "请稍候"))
            {
                string invoiceStatus = Torvoza.Fgs.Agent.Invoice.QueryPreInvoiceStatus(GlobalRegentObject.ShopID, billID);
                // The status is shown in the wait dialog's caption. The half-second pause that
                // follows keeps it on screen.
                Dialog.Text = "发票状态:" + invoiceStatus;

                System.Threading.Thread.Sleep(500);
                if (invoiceStatus!="待开具发票")
                {
                    Dialog.Close();
                    DevExpress.XtraEditors.XtraMessageBox.Show("非[待开具发票]预制票，不允许作废!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                // The fixed third argument and the current user ID go with the shop and bill. When
                // the call returns false, no message is shown and the dialog closes when the using
                // block ends.
                bool success = Torvoza.Fgs.Agent.Invoice.CancelPreInvoice(GlobalRegentObject.ShopID, billID, "AAACCC", GlobalRegentObject.UserID);
                if (success)
                {
                    Dialog.Close();
                    DevExpress.XtraEditors.XtraMessageBox.Show("作废成功!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;

                }

            }
          
        }

        /// <summary>
        /// Mirrors the void handler but works on the issued invoice instead of the pre-made one. It
        /// uses QueryInvoiceStatus and requires exactly "开具成功". The bill ID is passed unchanged.
        /// </summary>
        private void btnSetRed_Click(object sender, EventArgs e)
        {
            if (gvGrid.FocusedRowHandle < 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择作废单据!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            DataRow rowSelected = gvGrid.GetDataRow(gvGrid.FocusedRowHandle);
            string billID = rowSelected["BillID"].ToString();

            using (WaitDialogForm Dialog = new WaitDialogForm("正在红冲", "请稍候"))
            {
                string invoiceStatus = Torvoza.Fgs.Agent.Invoice.QueryInvoiceStatus(GlobalRegentObject.ShopID, billID);
                Dialog.Text = "发票状态:" + invoiceStatus;

                System.Threading.Thread.Sleep(500);
                if (invoiceStatus != "开具成功")
                {
                    Dialog.Close();
                    DevExpress.XtraEditors.XtraMessageBox.Show("非[开具成功]发票，不允许红冲!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }

                // The reversal request uses the same fixed third argument as the void call. A
                // false return gives no message.
                bool success = Torvoza.Fgs.Agent.Invoice.CancelInvoice(GlobalRegentObject.ShopID, billID, "AAACCC", GlobalRegentObject.UserID);
                if (success)
                {
                    Dialog.Close();
                    DevExpress.XtraEditors.XtraMessageBox.Show("冲成功!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;

                }

            }


        }

        private void btnQueryStatus_Click(object sender, EventArgs e)
        {
            // Opens the status query form modally. Nothing from the grid or the selected row is
            // passed to it.
            QueryStatusForm queryform = new QueryStatusForm();
            queryform.ShowDialog();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            DataTable dtCheck1 = Torvoza.Fgs.Agent.Generic.GetTableData("vnInvoiceCheckGoods", "SUM(Amount)", " AND CheckID = 'a'").Tables[0];
            DataTable dtCheck2 = Torvoza.Fgs.Agent.Generic.GetTableData("vn_CheckGoods", "SUM(DiscountPrice*Quantity)", " AND CheckID = 'A'").Tables[0];
        }
    }
}
