namespace Torvoza.Eip
{
    partial class PrintQRCodeForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dgGird = new Regent.Windows.DataGridViewRegent();
            this.gvGrid = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnSearchCheck = new Regent.Windows.ButtonRegent();
            this.btnSearchVipAddValue = new Regent.Windows.ButtonRegent();
            this.btnPrintQRCode = new Regent.Windows.ButtonRegent();
            this.btnClose = new Regent.Windows.ButtonRegent();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtVipAddValue = new Regent.Windows.TextBoxRegent();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCheckID = new Regent.Windows.TextBoxRegent();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnQueryStatus = new Regent.Windows.ButtonRegent();
            this.btnSetRed = new Regent.Windows.ButtonRegent();
            this.btnCancel = new Regent.Windows.ButtonRegent();
            this.btnReprint = new Regent.Windows.ButtonRegent();
            this.btnTest = new Regent.Windows.ButtonRegent();
            ((System.ComponentModel.ISupportInitialize)(this.dgGird)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGrid)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVipAddValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCheckID.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgGird
            // 
            this.dgGird.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgGird.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgGird.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgGird.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgGird.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgGird.EmbeddedNavigator.Buttons.ImageList = null;
            this.dgGird.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgGird.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgGird.Location = new System.Drawing.Point(54, 105);
            this.dgGird.MainView = this.gvGrid;
            this.dgGird.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgGird.Name = "dgGird";
            this.dgGird.Size = new System.Drawing.Size(838, 465);
            this.dgGird.TabIndex = 63;
            this.dgGird.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvGrid});
            // 
            // gvGrid
            // 
            this.gvGrid.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Red;
            this.gvGrid.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvGrid.GridControl = this.dgGird;
            this.gvGrid.Name = "gvGrid";
            this.gvGrid.OptionsBehavior.Editable = false;
            this.gvGrid.OptionsView.ShowGroupPanel = false;
            this.gvGrid.DoubleClick += new System.EventHandler(this.gvGrid_DoubleClick);
            // 
            // btnSearchCheck
            // 
            this.btnSearchCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearchCheck.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnSearchCheck.Appearance.Options.UseForeColor = true;
            this.btnSearchCheck.ButtonName = "";
            this.btnSearchCheck.Location = new System.Drawing.Point(4, 10);
            this.btnSearchCheck.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSearchCheck.Name = "btnSearchCheck";
            this.btnSearchCheck.Size = new System.Drawing.Size(200, 40);
            this.btnSearchCheck.TabIndex = 64;
            this.btnSearchCheck.Text = "查找最近的5张核销单";
            this.btnSearchCheck.Click += new System.EventHandler(this.btnSearchCheck_Click);
            // 
            // btnSearchVipAddValue
            // 
            this.btnSearchVipAddValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearchVipAddValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnSearchVipAddValue.Appearance.Options.UseForeColor = true;
            this.btnSearchVipAddValue.ButtonName = "";
            this.btnSearchVipAddValue.Location = new System.Drawing.Point(212, 10);
            this.btnSearchVipAddValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSearchVipAddValue.Name = "btnSearchVipAddValue";
            this.btnSearchVipAddValue.Size = new System.Drawing.Size(200, 40);
            this.btnSearchVipAddValue.TabIndex = 65;
            this.btnSearchVipAddValue.Text = "查找最近的5张充值单";
            this.btnSearchVipAddValue.Click += new System.EventHandler(this.btnSearchVipAddValue_Click);
            // 
            // btnPrintQRCode
            // 
            this.btnPrintQRCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintQRCode.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnPrintQRCode.Appearance.Options.UseForeColor = true;
            this.btnPrintQRCode.ButtonName = "";
            this.btnPrintQRCode.Location = new System.Drawing.Point(568, 11);
            this.btnPrintQRCode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnPrintQRCode.Name = "btnPrintQRCode";
            this.btnPrintQRCode.Size = new System.Drawing.Size(120, 44);
            this.btnPrintQRCode.TabIndex = 66;
            this.btnPrintQRCode.Text = "开票";
            this.btnPrintQRCode.Click += new System.EventHandler(this.btnPrintQRCode_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnClose.Appearance.Options.UseForeColor = true;
            this.btnClose.ButtonName = "";
            this.btnClose.Location = new System.Drawing.Point(696, 11);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 44);
            this.btnClose.TabIndex = 67;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.dgGird, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(946, 714);
            this.tableLayoutPanel1.TabIndex = 68;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtVipAddValue);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtCheckID);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(53, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(840, 94);
            this.panel1.TabIndex = 68;
            // 
            // txtVipAddValue
            // 
            this.txtVipAddValue.Location = new System.Drawing.Point(244, 57);
            this.txtVipAddValue.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtVipAddValue.Name = "txtVipAddValue";
            this.txtVipAddValue.Size = new System.Drawing.Size(416, 28);
            this.txtVipAddValue.TabIndex = 7;
            this.txtVipAddValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVipAddValue_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(151, 61);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 22);
            this.label2.TabIndex = 6;
            this.label2.Text = "充值单号:";
            // 
            // txtCheckID
            // 
            this.txtCheckID.Location = new System.Drawing.Point(244, 19);
            this.txtCheckID.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCheckID.Name = "txtCheckID";
            this.txtCheckID.Size = new System.Drawing.Size(416, 28);
            this.txtCheckID.TabIndex = 5;
            this.txtCheckID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCheckID_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(151, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 22);
            this.label1.TabIndex = 4;
            this.label1.Text = "核销单号:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnTest);
            this.panel2.Controls.Add(this.btnSearchCheck);
            this.panel2.Controls.Add(this.btnSearchVipAddValue);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(53, 578);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(840, 55);
            this.panel2.TabIndex = 69;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnQueryStatus);
            this.panel3.Controls.Add(this.btnSetRed);
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnReprint);
            this.panel3.Controls.Add(this.btnClose);
            this.panel3.Controls.Add(this.btnPrintQRCode);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(53, 639);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(840, 72);
            this.panel3.TabIndex = 70;
            // 
            // btnQueryStatus
            // 
            this.btnQueryStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQueryStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnQueryStatus.Appearance.Options.UseForeColor = true;
            this.btnQueryStatus.ButtonName = "";
            this.btnQueryStatus.Location = new System.Drawing.Point(260, 10);
            this.btnQueryStatus.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnQueryStatus.Name = "btnQueryStatus";
            this.btnQueryStatus.Size = new System.Drawing.Size(120, 45);
            this.btnQueryStatus.TabIndex = 71;
            this.btnQueryStatus.Text = "查询状态";
            this.btnQueryStatus.Click += new System.EventHandler(this.btnQueryStatus_Click);
            // 
            // btnSetRed
            // 
            this.btnSetRed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetRed.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnSetRed.Appearance.Options.UseForeColor = true;
            this.btnSetRed.ButtonName = "";
            this.btnSetRed.Location = new System.Drawing.Point(132, 11);
            this.btnSetRed.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnSetRed.Name = "btnSetRed";
            this.btnSetRed.Size = new System.Drawing.Size(120, 45);
            this.btnSetRed.TabIndex = 70;
            this.btnSetRed.Text = "直接红冲";
            this.btnSetRed.Click += new System.EventHandler(this.btnSetRed_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnCancel.Appearance.Options.UseForeColor = true;
            this.btnCancel.ButtonName = "";
            this.btnCancel.Location = new System.Drawing.Point(4, 11);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 45);
            this.btnCancel.TabIndex = 69;
            this.btnCancel.Text = "作废预制";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnReprint
            // 
            this.btnReprint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReprint.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnReprint.Appearance.Options.UseForeColor = true;
            this.btnReprint.ButtonName = "";
            this.btnReprint.Location = new System.Drawing.Point(440, 12);
            this.btnReprint.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnReprint.Name = "btnReprint";
            this.btnReprint.Size = new System.Drawing.Size(120, 44);
            this.btnReprint.TabIndex = 68;
            this.btnReprint.Text = "重打印";
            this.btnReprint.Click += new System.EventHandler(this.btnReprint_Click);
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnTest.Appearance.Options.UseForeColor = true;
            this.btnTest.ButtonName = "";
            this.btnTest.Location = new System.Drawing.Point(696, 10);
            this.btnTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(120, 40);
            this.btnTest.TabIndex = 72;
            this.btnTest.Text = "TEST";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // PrintQRCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 714);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(9, 13, 9, 13);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintQRCodeForm";
            this.Text = "开票";
            this.Load += new System.EventHandler(this.PrintQRCodeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgGird)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGrid)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVipAddValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCheckID.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Regent.Windows.DataGridViewRegent dgGird;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGrid;
        public Regent.Windows.ButtonRegent btnSearchCheck;
        public Regent.Windows.ButtonRegent btnSearchVipAddValue;
        public Regent.Windows.ButtonRegent btnPrintQRCode;
        public Regent.Windows.ButtonRegent btnClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private Regent.Windows.TextBoxRegent txtVipAddValue;
        private System.Windows.Forms.Label label2;
        private Regent.Windows.TextBoxRegent txtCheckID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        public Regent.Windows.ButtonRegent btnReprint;
        public Regent.Windows.ButtonRegent btnSetRed;
        public Regent.Windows.ButtonRegent btnCancel;
        public Regent.Windows.ButtonRegent btnQueryStatus;
        public Regent.Windows.ButtonRegent btnTest;


    }
}
