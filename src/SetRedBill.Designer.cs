namespace Torvoza.Eip
{
    partial class SetRedBill
    {
        /// <summary>
        ///必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///清理所有正在使用的资源。
        /// </summary>
        ///<param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        ///使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCheckID = new DevExpress.XtraEditors.ButtonEdit();
            this.labelRegent1 = new Regent.Windows.LabelRegent();
            this.labelRegent2 = new Regent.Windows.LabelRegent();
            this.txtVipAddValueID = new DevExpress.XtraEditors.ButtonEdit();
            this.labelRegent3 = new Regent.Windows.LabelRegent();
            this.txtRedCheckID = new DevExpress.XtraEditors.ButtonEdit();
            this.labelRegent4 = new Regent.Windows.LabelRegent();
            this.txtRedVipAddValueID = new DevExpress.XtraEditors.ButtonEdit();
            this.btnCancel = new Regent.Windows.ButtonRegent();
            this.btnOK = new Regent.Windows.ButtonRegent();
            ((System.ComponentModel.ISupportInitialize)(this.txtCheckID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVipAddValueID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRedCheckID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRedVipAddValueID.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtCheckID
            // 
            this.txtCheckID.Location = new System.Drawing.Point(142, 51);
            this.txtCheckID.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCheckID.Name = "txtCheckID";
            this.txtCheckID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCheckID.Size = new System.Drawing.Size(224, 28);
            this.txtCheckID.TabIndex = 57;
            this.txtCheckID.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtCheckID_ButtonClick);
            this.txtCheckID.Validating += new System.ComponentModel.CancelEventHandler(this.txtCheckID_Validating);
            // 
            // labelRegent1
            // 
            this.labelRegent1.AutoSize = true;
            this.labelRegent1.BackColor = System.Drawing.Color.Transparent;
            this.labelRegent1.Location = new System.Drawing.Point(47, 54);
            this.labelRegent1.Name = "labelRegent1";
            this.labelRegent1.Size = new System.Drawing.Size(88, 22);
            this.labelRegent1.TabIndex = 58;
            this.labelRegent1.Text = "核销单号:";
            // 
            // labelRegent2
            // 
            this.labelRegent2.AutoSize = true;
            this.labelRegent2.BackColor = System.Drawing.Color.Transparent;
            this.labelRegent2.Location = new System.Drawing.Point(47, 115);
            this.labelRegent2.Name = "labelRegent2";
            this.labelRegent2.Size = new System.Drawing.Size(88, 22);
            this.labelRegent2.TabIndex = 59;
            this.labelRegent2.Text = "充值单号:";
            // 
            // txtVipAddValueID
            // 
            this.txtVipAddValueID.Location = new System.Drawing.Point(142, 112);
            this.txtVipAddValueID.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtVipAddValueID.Name = "txtVipAddValueID";
            this.txtVipAddValueID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtVipAddValueID.Size = new System.Drawing.Size(224, 28);
            this.txtVipAddValueID.TabIndex = 60;
            this.txtVipAddValueID.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtVipAddValueID_ButtonClick);
            this.txtVipAddValueID.Validating += new System.ComponentModel.CancelEventHandler(this.txtVipAddValueID_Validating);
            // 
            // labelRegent3
            // 
            this.labelRegent3.AutoSize = true;
            this.labelRegent3.BackColor = System.Drawing.Color.Transparent;
            this.labelRegent3.Location = new System.Drawing.Point(411, 54);
            this.labelRegent3.Name = "labelRegent3";
            this.labelRegent3.Size = new System.Drawing.Size(124, 22);
            this.labelRegent3.TabIndex = 61;
            this.labelRegent3.Text = "冲红核销单号:";
            // 
            // txtRedCheckID
            // 
            this.txtRedCheckID.Location = new System.Drawing.Point(542, 51);
            this.txtRedCheckID.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtRedCheckID.Name = "txtRedCheckID";
            this.txtRedCheckID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtRedCheckID.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtRedCheckID.Size = new System.Drawing.Size(224, 28);
            this.txtRedCheckID.TabIndex = 62;
            this.txtRedCheckID.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtRedCheckID_ButtonClick);
            // 
            // labelRegent4
            // 
            this.labelRegent4.AutoSize = true;
            this.labelRegent4.BackColor = System.Drawing.Color.Transparent;
            this.labelRegent4.Location = new System.Drawing.Point(411, 115);
            this.labelRegent4.Name = "labelRegent4";
            this.labelRegent4.Size = new System.Drawing.Size(124, 22);
            this.labelRegent4.TabIndex = 63;
            this.labelRegent4.Text = "冲红充值单号:";
            // 
            // txtRedVipAddValueID
            // 
            this.txtRedVipAddValueID.Location = new System.Drawing.Point(542, 112);
            this.txtRedVipAddValueID.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtRedVipAddValueID.Name = "txtRedVipAddValueID";
            this.txtRedVipAddValueID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtRedVipAddValueID.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtRedVipAddValueID.Size = new System.Drawing.Size(224, 28);
            this.txtRedVipAddValueID.TabIndex = 64;
            this.txtRedVipAddValueID.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtRedVipAddValueID_ButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnCancel.Appearance.Options.UseForeColor = true;
            this.btnCancel.ButtonName = "";
            this.btnCancel.Location = new System.Drawing.Point(641, 181);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 43);
            this.btnCancel.TabIndex = 65;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonName = "";
            this.btnOK.Location = new System.Drawing.Point(510, 181);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(125, 43);
            this.btnOK.TabIndex = 66;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SetRedBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 260);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtRedVipAddValueID);
            this.Controls.Add(this.labelRegent4);
            this.Controls.Add(this.txtRedCheckID);
            this.Controls.Add(this.labelRegent3);
            this.Controls.Add(this.txtVipAddValueID);
            this.Controls.Add(this.labelRegent2);
            this.Controls.Add(this.labelRegent1);
            this.Controls.Add(this.txtCheckID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(7, 10, 7, 10);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetRedBill";
            this.Text = "红冲";
            ((System.ComponentModel.ISupportInitialize)(this.txtCheckID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVipAddValueID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRedCheckID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRedVipAddValueID.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ButtonEdit txtCheckID;
        private Regent.Windows.LabelRegent labelRegent1;
        private Regent.Windows.LabelRegent labelRegent2;
        private DevExpress.XtraEditors.ButtonEdit txtVipAddValueID;
        private Regent.Windows.LabelRegent labelRegent3;
        private DevExpress.XtraEditors.ButtonEdit txtRedCheckID;
        private Regent.Windows.LabelRegent labelRegent4;
        private DevExpress.XtraEditors.ButtonEdit txtRedVipAddValueID;
        private Regent.Windows.ButtonRegent btnCancel;
        private Regent.Windows.ButtonRegent btnOK;
    }
}
