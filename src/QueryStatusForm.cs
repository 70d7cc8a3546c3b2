/*
 * Looks up an invoice's status for the current shop by the typed serial number, picks the
 * pre-invoice or the regular query by the check box, and shows the returned string. Other buttons
 * refresh all statuses behind a wait dialog or open a modal red-invoice form. InitializeComponent
 * must run first, since the handlers read the controls it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Regent.Windows;

namespace Torvoza.Eip
{
    public class QueryStatusForm : FormDialogRegent
    {
        private RichTextBox txtResult;
        private CheckBox chkPreInvoice;
        private Label label1;
        private TextBox txtCheckID;
        private Button btnQuery;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnGetInvoiceStatus;
        private Button btnGetRed;
        private IContainer components = null;

        public QueryStatusForm()
        {
            InitializeComponent();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Empty input returns early and leaves the previous result shown; input made only of
            // whitespace is still queried.
            if (txtCheckID.Text == "")
            {
                return;
            }

            string result = string.Empty;
            if (chkPreInvoice.Checked)
            {
                result = Torvoza.Fgs.Agent.Invoice.QueryPreInvoiceStatus2(Regent.Generic.GlobalRegent.GlobalRegentObject.ShopID, txtCheckID.Text);
            }
            else
            {
                result = Torvoza.Fgs.Agent.Invoice.QueryInvoiceStatus2(Regent.Generic.GlobalRegent.GlobalRegentObject.ShopID, txtCheckID.Text);
            }

            txtResult.Text = result;
        }

        private void btnGetInvoiceStatus_Click(object sender, EventArgs e)
        {
            // Leaving the using block disposes the wait dialog, so it closes before the success
            // message, which shows only if the refresh does not throw.
            using (var wait = new DevExpress.Utils.WaitDialogForm("正在拉取发票状态信息...", "请稍候"))
            {
                Fgs.Agent.Invoice.UpdateAllInvoiceStatus();
            }
            MessageBox.Show("拉取成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnGetRed_Click(object sender, EventArgs e)
        {
            SetRedBill setRedBill = new SetRedBill();
            setRedBill.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtResult = new RichTextBox();
            this.chkPreInvoice = new CheckBox();
            this.label1 = new Label();
            this.txtCheckID = new TextBox();
            this.btnQuery = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnGetInvoiceStatus = new Button();
            this.btnGetRed = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtResult
            // 
            this.txtResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.SetColumnSpan(this.txtResult, 6);
            this.txtResult.Location = new Point(4, 64);
            this.txtResult.Margin = new Padding(4);
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new Size(1305, 733);
            this.txtResult.TabIndex = 0;
            this.txtResult.Text = "";
            // 
            // chkPreInvoice
            // 
            this.chkPreInvoice.AutoSize = true;
            this.chkPreInvoice.Dock = DockStyle.Right;
            this.chkPreInvoice.Location = new Point(9, 4);
            this.chkPreInvoice.Margin = new Padding(4);
            this.chkPreInvoice.Name = "chkPreInvoice";
            this.chkPreInvoice.Size = new Size(117, 52);
            this.chkPreInvoice.TabIndex = 1;
            this.chkPreInvoice.Text = "预制票";
            this.chkPreInvoice.TextAlign = ContentAlignment.MiddleRight;
            this.chkPreInvoice.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = DockStyle.Right;
            this.label1.Location = new Point(163, 0);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(93, 60);
            this.label1.TabIndex = 2;
            this.label1.Text = "流水号:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtCheckID
            // 
            this.txtCheckID.Anchor = AnchorStyles.Left;
            this.txtCheckID.Location = new Point(264, 12);
            this.txtCheckID.Margin = new Padding(4);
            this.txtCheckID.Name = "txtCheckID";
            this.txtCheckID.Size = new Size(450, 36);
            this.txtCheckID.TabIndex = 3;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new Point(723, 4);
            this.btnQuery.Margin = new Padding(4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(130, 52);
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "查询(&Q)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 459F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 139F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 227F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.chkPreInvoice, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtResult, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnQuery, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCheckID, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGetInvoiceStatus, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGetRed, 5, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 7.56579F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 92.43421F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new Size(1313, 801);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // btnGetInvoiceStatus
            // 
            this.btnGetInvoiceStatus.Location = new Point(862, 4);
            this.btnGetInvoiceStatus.Margin = new Padding(4);
            this.btnGetInvoiceStatus.Name = "btnGetInvoiceStatus";
            this.btnGetInvoiceStatus.Size = new Size(219, 52);
            this.btnGetInvoiceStatus.TabIndex = 5;
            this.btnGetInvoiceStatus.Text = "手动拉取发票状态";
            this.btnGetInvoiceStatus.UseVisualStyleBackColor = true;
            this.btnGetInvoiceStatus.Click += new EventHandler(this.btnGetInvoiceStatus_Click);
            // 
            // btnGetRed
            // 
            this.btnGetRed.Dock = DockStyle.Fill;
            this.btnGetRed.Location = new Point(1088, 3);
            this.btnGetRed.Name = "btnGetRed";
            this.btnGetRed.Size = new Size(222, 54);
            this.btnGetRed.TabIndex = 6;
            this.btnGetRed.Text = "全电红冲发票信息";
            this.btnGetRed.UseVisualStyleBackColor = true;
            this.btnGetRed.Click += new EventHandler(this.btnGetRed_Click);
            // 
            // QueryStatusForm
            // 
            this.AutoScaleDimensions = new SizeF(13F, 29F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1313, 801);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(9, 13, 9, 13);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QueryStatusForm";
            this.Text = "查询发票状态";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
