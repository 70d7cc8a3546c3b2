/*
 * Pairs an original check bill, a recharge bill, or both with the red bill that reverses each one,
 * then submits the pairs to Invoice.SetRedBill. Each pair of boxes can be filled from a picker. A
 * picker on an original box copies SourceBillID into the red box, and a picker on a red box copies
 * CancelBillID into the original box. The Validating handlers on the typed original boxes look up
 * the matching red bill, or clear it when the original is blank. The red boxes cannot be typed
 * into (DisableTextEditor), and btnOK runs its own checks on all four boxes before submitting.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Regent.Business;
using Regent.Generic.GlobalRegent;
using Torvoza.Controls;
using Torvoza.Core;
using Torvoza.Fgs.Agent;
namespace Torvoza.Eip
{
    public partial class SetRedBill : Regent.Windows.FormDialogRegent
    {
        public SetRedBill()
        {
            InitializeComponent();
        }


        #region "核销单 红冲核销单"
        /// <summary>
        /// Lists the current user's check bills returned by QueryRedBill with QueryType 0, the same
        /// value txtCheckID_Validating sends. Picking a row fills both txtCheckID and txtRedCheckID
        /// from that row.
        /// </summary>
        private void txtCheckID_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataTable dt = null;
            // GetFilterDataSet supplies a dataset whose first table gathers name/value pairs
            // through AddFilter. Every query and the final submit in this form build their
            // parameters this way.
            DataSet param = BusinessCommon.GetFilterDataSet();
            DataTable table = param.Tables[0];

            BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, table);
            BusinessCommon.AddFilter("QueryType", 0, table);
            dt = Invoice.QueryRedBill(param).Tables[0];
            using (SelectForm fm = new SelectForm())
            {
                fm.FilterTable = dt;
                // FieldList and FieldCaptionList are parallel arrays of five entries, and the
                // caption at each index labels the field at the same index. Change both together.
                fm.FieldList = new string[] { "BillID", "BillDate", "Manual_ID", "VIP", "SourceBillID" };
                fm.FieldCaptionList = new string[] { "单号", "日期", "手工单号", "VIP", "冲红核销单号" };
                if(fm.ShowDialog()==DialogResult.OK)
                {
                    DataRow dr = fm.DataRowReturn;
                    txtCheckID.Text = dr["BillID"].ToString();
                    txtRedCheckID.Text = dr["SourceBillID"].ToString();
                }
            }
        }

        /// <summary>
        /// Runs three checks in order and stops at the first failure. Example: a typed number found
        /// in vn_Check, with no InvoiceData row, for which QueryRedBill (QueryType 0, BillID set)
        /// returns exactly one row, puts that row's SourceBillID into txtRedCheckID.
        /// </summary>
        private void txtCheckID_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clearing the original also clears its red partner, so an old red number cannot stay
            // paired with an empty box. Returning without Cancel lets focus leave.
            if (txtCheckID.Text == "")
            {
                txtRedCheckID.Text = "";
                return;
            }
           
            //参数验证
            DataTable dt = null;
            // Single quotes in the typed number are doubled so the text stays inside the quoted
            // literal of the clause, which GetTableData receives starting with AND.
            dt = Generic.GetTableData("vn_Check", "*", " AND CheckID = '" + txtCheckID.Text.Replace("'", "''") + "'").Tables[0];
            if (dt.Rows.Count == 0)
            {
                XtraMessageBox.Show("核销单不存在!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                // Setting Cancel keeps focus in the box until the number is corrected or cleared.
                e.Cancel = true;
                return;
            }
            // Any InvoiceData row for this check bill rejects it. btnOK repeats this check.
            dt = Generic.GetTableData("InvoiceData", "*", "AND CheckID = '" + txtCheckID.Text.Replace("'", "''") + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                XtraMessageBox.Show("核销单已存在开票信息，不允许重复开票！", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
                return;

            }
            DataSet param = BusinessCommon.GetFilterDataSet();
            DataTable table = param.Tables[0];

            BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, table);
            BusinessCommon.AddFilter("QueryType", 0, table);
            BusinessCommon.AddFilter("BillID", txtCheckID.Text, table);
            dt = Invoice.QueryRedBill(param).Tables[0];
            // Both zero rows and several rows are rejected. Only a single row gives one
            // unambiguous SourceBillID.
            if (dt.Rows.Count != 1)
            {
                XtraMessageBox.Show("核销单不合符要求!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
            }
            else if (dt.Rows.Count == 1)
            {
                txtRedCheckID.Text =dt.Rows[0]["SourceBillID"].ToString() ;
            }
           
        }
        #endregion
              
        #region "充值单 红冲充值单"
        /// <summary>
        /// Same flow as the check-bill picker, but for recharge bills with QueryType 1, filling
        /// txtVipAddValueID and txtRedVipAddValueID.
        /// </summary>
        private void txtVipAddValueID_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataTable dt = null;
            DataSet param = BusinessCommon.GetFilterDataSet();
            DataTable table = param.Tables[0];

            BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, table);
            BusinessCommon.AddFilter("QueryType", 1, table);
            dt = Invoice.QueryRedBill(param).Tables[0];
            using (SelectForm fm = new SelectForm())
            {
                fm.FilterTable = dt;
                fm.FieldList = new string[] { "BillID", "BillDate", "Manual_ID", "VIP", "SourceBillID" };
                fm.FieldCaptionList = new string[] { "单号", "日期", "手工单号", "VIP", "冲红充值单号" };
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    DataRow dr = fm.DataRowReturn;
                    txtVipAddValueID.Text = dr["BillID"].ToString();
                    txtRedVipAddValueID.Text = dr["SourceBillID"].ToString();
                }
            }
        }

        /// <summary>
        /// Mirrors txtCheckID_Validating for recharge bills. It checks VipAddValue for existence,
        /// InvoiceData.VipAddValueID for an existing invoice, and QueryRedBill with QueryType 1 for
        /// exactly one red bill.
        /// </summary>
        private void txtVipAddValueID_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtVipAddValueID.Text == "")
            {
                txtRedVipAddValueID.Text = "";
                return;
            }
            //参数验证
            DataTable dt = null;
            dt = Generic.GetTableData("VipAddValue", "*", " AND VipAddValueID = '" + txtVipAddValueID.Text.Replace("'", "''") + "'").Tables[0];
            if (dt.Rows.Count == 0)
            {
                XtraMessageBox.Show("充值单不存在!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            dt = Generic.GetTableData("InvoiceData", "*", "AND VipAddValueID = '" + txtVipAddValueID.Text.Replace("'", "''") + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                XtraMessageBox.Show("充值单已存在开票信息，不允许重复开票！", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
                return;

            }
            DataSet param = BusinessCommon.GetFilterDataSet();
            DataTable table = param.Tables[0];

            BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, table);
            BusinessCommon.AddFilter("QueryType", 1, table);
            BusinessCommon.AddFilter("BillID", txtVipAddValueID.Text, table);
            dt = Invoice.QueryRedBill(param).Tables[0];
            if (dt.Rows.Count != 1)
            {
                XtraMessageBox.Show("充值不合符要求!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
            }
            else
            {
                txtRedVipAddValueID.Text = dt.Rows[0]["SourceBillID"].ToString();
            }
        }
        #endregion


        #region "冲红核销单 核销单"
        /// <summary>
        /// Picker that starts from the red side, using QueryType 2. Here BillID is the red bill and
        /// CancelBillID the original, the reverse of the original-side picker, so the columns go
        /// into the boxes swapped.
        /// </summary>
        private void txtRedCheckID_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataTable dt = null;
            DataSet param = BusinessCommon.GetFilterDataSet();
            DataTable table = param.Tables[0];

            BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, table);
            BusinessCommon.AddFilter("QueryType", 2, table);
            dt = Invoice.QueryRedBill(param).Tables[0];
            using (SelectForm fm = new SelectForm())
            {
                fm.FilterTable = dt;
                fm.FieldList = new string[] { "BillID", "BillDate", "Manual_ID", "VIP", "CancelBillID" };
                fm.FieldCaptionList = new string[] { "冲红核销单号", "日期", "手工单号", "VIP", "核销单号" };
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    DataRow dr = fm.DataRowReturn;
                    txtCheckID.Text = dr["CancelBillID"].ToString();
                    txtRedCheckID.Text = dr["BillID"].ToString();
                }
            }
        }
        #endregion

       

        #region "冲红充值单 充值单"
        /// <summary>
        /// Red-side picker for recharge bills with QueryType 3. BillID fills the red box and
        /// CancelBillID fills the original box.
        /// </summary>
        private void txtRedVipAddValueID_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataTable dt = null;
            DataSet param = BusinessCommon.GetFilterDataSet();
            DataTable table = param.Tables[0];

            BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, table);
            BusinessCommon.AddFilter("QueryType", 3, table);
            dt = Invoice.QueryRedBill(param).Tables[0];
            using (SelectForm fm = new SelectForm())
            {
                fm.FilterTable = dt;
                fm.FieldList = new string[] { "BillID", "BillDate", "Manual_ID", "VIP", "CancelBillID" };
                fm.FieldCaptionList = new string[] { "冲红充值单号", "日期", "手工单号", "VIP", "充值单" };
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    DataRow dr = fm.DataRowReturn;
                    txtVipAddValueID.Text = dr["CancelBillID"].ToString();
                    txtRedVipAddValueID.Text = dr["BillID"].ToString();
                }
            }
        }
        #endregion

        /// <summary>
        /// Checks run top to bottom. The first failure shows a message and returns, leaving the
        /// dialog open with its entries intact. Only when every check passes is the red bill
        /// generated.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            #region "数据验证"
            //核销单号和充值单号不同时为空
            if (txtCheckID.Text == "" && txtVipAddValueID.Text == "")
            {
                XtraMessageBox.Show("核销单号或充值单号不能同时为空,请检查!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            //填写了单号时必须选择对应的红冲单号
            if (txtCheckID.Text != "" && txtRedCheckID.Text == "")
            {
                XtraMessageBox.Show("未选择红冲核销单", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            if (txtVipAddValueID.Text != "" && txtRedVipAddValueID.Text == "")
            {
                XtraMessageBox.Show("未选择红冲充值单", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            //核销单号不能重复开票
            DataTable dt = null;
            // The red-side pickers set the original box in code, so the Validating check may not
            // have run on the value now in the box. It is repeated here.
            if (!string.IsNullOrEmpty(txtCheckID.Text))
            {
                dt = Generic.GetTableData("InvoiceData", "*", "AND CheckID = '" + txtCheckID.Text.Replace("'", "''") + "'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    XtraMessageBox.Show("核销单已存在开票信息,不允许重复开票!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
            }
            //充值单不能重复开票
            if (!string.IsNullOrEmpty(txtVipAddValueID.Text))
            {
                dt = Generic.GetTableData("InvoiceData", "*", "AND VipAddValueID = '" + txtVipAddValueID.Text.Replace("'", "''") + "'").Tables[0];

                if (dt.Rows.Count > 0)
                {
                    XtraMessageBox.Show("充值单已存在开票信息,不允许重复开票!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
            }
            //红冲核销单必须存在开票记录并已开具
            if (!string.IsNullOrEmpty(txtRedCheckID.Text))
            {
                // The red bill must have an InvoiceData row whose InvoiceStatus is '开具成功'. Only
                // the first matching row's Posted flag is examined.
                dt = Generic.GetTableData("InvoiceData", "*","AND InvoiceStatus = '开具成功' AND CheckID = '" + txtRedCheckID.Text.Replace("'", "''") + "'").Tables[0];
                                
                if (dt.Rows.Count == 0)
                {
                    XtraMessageBox.Show("核销单不存在开具成功的开票信息,不充许红冲!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                else if (ConvertService.ConvertToBool(dt.Rows[0]["Posted"]) == false)
                {
                    XtraMessageBox.Show("冲红核销单开票信息未审核!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
            }
            //红冲充值单必须存在开票记录并已开具
            if (!string.IsNullOrEmpty(txtRedVipAddValueID.Text))
            {
                // Same requirement for the red recharge bill, matched on
                // InvoiceData.VipAddValueID.
                dt = Generic.GetTableData("InvoiceData", "*", "AND InvoiceStatus = '开具成功' AND  VipAddValueID = '" + txtRedVipAddValueID.Text.Replace("'", "''") + "'").Tables[0];

                if (dt.Rows.Count == 0)
                {
                    XtraMessageBox.Show("充值单不存在开具成功的开票信息,不充许红冲!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                else if (ConvertService.ConvertToBool(dt.Rows[0]["Posted"]) == false)
                {
                    XtraMessageBox.Show("冲红充值单开票信息未审核!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
            }
            #endregion

            #region "生成红冲数据"
            // The wait dialog is closed explicitly before each message box, and the using block
            // disposes it on every path out.
            using (DevExpress.Utils.WaitDialogForm loader = new DevExpress.Utils.WaitDialogForm("正在红冲,请稍候...", "提示"))
            {

                DataSet param = BusinessCommon.GetFilterDataSet();
                DataTable table = param.Tables[0];

                // Only non-empty boxes become filters. The server therefore receives the check
                // pair, the recharge pair, or both, along with the user number.
                BusinessCommon.AddFilter("UserNo", GlobalRegentObject.UserID, table);

                if (!string.IsNullOrEmpty(txtCheckID.Text))
                {
                    BusinessCommon.AddFilter("CheckID", txtCheckID.Text, table);
                }

                if (!string.IsNullOrEmpty(txtRedCheckID.Text))
                {
                    BusinessCommon.AddFilter("RedCheckID", txtRedCheckID.Text, table);
                }

                if (!string.IsNullOrEmpty(txtVipAddValueID.Text))
                {
                    BusinessCommon.AddFilter("VipAddValueID", txtVipAddValueID.Text, table);
                }

                if (!string.IsNullOrEmpty(txtRedVipAddValueID.Text))
                {
                    BusinessCommon.AddFilter("RedVipAddValueID", txtRedVipAddValueID.Text, table);
                }

                // Failure is reported through a table named "Error" that has at least one row, and
                // its first row's Data column is shown. A missing Error table, or one with no
                // rows, counts as success.
                DataSet dsTemp = Invoice.SetRedBill(param, GlobalRegentObject.UserID);
                if (dsTemp.Tables.Contains("Error"))
                {
                    DataTable dtTemp = dsTemp.Tables["Error"];
                    if (dtTemp.Rows.Count > 0)
                    {
                        loader.Close();
                        XtraMessageBox.Show(dtTemp.Rows[0]["Data"].ToString(), "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }
                loader.Close();

                XtraMessageBox.Show("红冲成功!", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }

            // Reached only after success. The error path returns from inside the using block,
            // which keeps the dialog open.
            this.Close();

            #endregion
        }

        /// <summary>
        /// The designer sets ControlBox to false, so this button and btnOK are the ways to close
        /// the form. Answering No keeps the dialog open with its entries.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            #region "确认"
            System.Windows.Forms.DialogResult result = XtraMessageBox.Show("未生成红冲记录,请确认是否继续取消?", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                this.Close();
            }
            #endregion

        }
    }
}
