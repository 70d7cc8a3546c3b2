using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Regent.Windows;

namespace Torvoza.Controls
{
    /// <summary>
    /// Picks a row of FilterTable, which shows only the FieldList columns, headed by FieldCaptionList.
    /// A row picked by a double-click or by OK closes the form with DialogResult.OK and DataRowReturn.
    /// </summary>
    public class SelectForm : FormDialogRegent
    {
        private DataGridViewRegent dgGrid;
        private GridView gvGrid;
        private Panel panel1;
        private ButtonRegent btnOK;
        private ButtonRegent btnCancel;

        public SelectForm()
        {
            InitializeComponent();
        }

        public DataTable FilterTable { get; set; }

        public string[] FieldList { get; set; }

        public string[] FieldCaptionList { get; set; }

        public DataRow DataRowReturn { get; private set; }

        private void SelectForm_Load(object sender, EventArgs e)
        {
            dgGrid.DataSource = FilterTable;
            foreach (DataColumn column in FilterTable.Columns)
            {
                int index = Array.IndexOf(FieldList, column.ColumnName);
                gvGrid.Columns[column.ColumnName].Visible = index >= 0;
                if (index >= 0)
                {
                    gvGrid.Columns[column.ColumnName].Caption = FieldCaptionList[index];
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (gvGrid.FocusedRowHandle < 0)
            {
                return;
            }
            DataRowReturn = gvGrid.GetDataRow(gvGrid.FocusedRowHandle);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.dgGrid = new DataGridViewRegent();
            this.gvGrid = new GridView();
            this.panel1 = new Panel();
            this.btnOK = new ButtonRegent();
            this.btnCancel = new ButtonRegent();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgGrid
            // 
            this.dgGrid.Dock = DockStyle.Fill;
            this.dgGrid.MainView = this.gvGrid;
            this.dgGrid.Name = "dgGrid";
            // 
            // gvGrid
            // 
            this.gvGrid.GridControl = this.dgGrid;
            this.gvGrid.Name = "gvGrid";
            this.gvGrid.OptionsBehavior.Editable = false;
            this.gvGrid.DoubleClick += new EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(700, 60);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(440, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(120, 40);
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(570, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(120, 40);
            this.btnCancel.Text = "取消(&C)";
            // 
            // SelectForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(700, 400);
            this.Controls.Add(this.dgGrid);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择";
            this.Load += new EventHandler(this.SelectForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
