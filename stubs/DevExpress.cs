// Stand-in for the DevExpress WinForms library, which no package registry serves: the grid, its
// view, the buttons and text editors, XtraMessageBox and WaitDialogForm, with only the members that
// the project calls, built on plain Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseForeColor { get; set; }
    }

    public class AppearanceObject
    {
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    /// <summary>
    /// A small window that shows its caption at once and does not block the caller.
    /// </summary>
    public class WaitDialogForm : Form
    {
        public WaitDialogForm(string caption, string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 70);
            Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Show();
            Refresh();
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
    }

    public class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public ImageList ImageList { get; set; }
    }

    public class ControlNavigator
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        public Padding Margin { get; set; }
    }

    /// <summary>
    /// A grid that shows the rows of its DataSource, one row selected at a time.
    /// </summary>
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        public BaseView MainView { get; set; }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridViewAppearances
    {
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior
    {
        internal GridView View;

        public bool Editable
        {
            get { return !View.GridControl.ReadOnly; }
            set { View.GridControl.ReadOnly = !value; }
        }
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; }
    }

    public class GridColumn
    {
        private readonly DataGridViewColumn _column;

        internal GridColumn(DataGridViewColumn column)
        {
            _column = column;
        }

        public string Caption
        {
            get { return _column.HeaderText; }
            set { _column.HeaderText = value; }
        }

        public bool Visible
        {
            get { return _column.Visible; }
            set { _column.Visible = value; }
        }
    }

    public class GridColumnCollection
    {
        internal GridView View;

        public GridColumn this[string fieldName]
        {
            get { return new GridColumn(View.GridControl.Columns[fieldName]); }
        }
    }

    /// <summary>
    /// The view of a GridControl: its focused row, its columns and its double-click.
    /// </summary>
    public class GridView : BaseView
    {
        private GridControl _gridControl;

        public GridView()
        {
            OptionsBehavior = new GridOptionsBehavior { View = this };
            Columns = new GridColumnCollection { View = this };
        }

        public event EventHandler DoubleClick;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridColumnCollection Columns { get; }

        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                _gridControl = value;
                _gridControl.DoubleClick += (sender, e) => DoubleClick?.Invoke(this, e);
            }
        }

        /// <summary>
        /// The index of the focused row, or -1 when no row is focused.
        /// </summary>
        public int FocusedRowHandle
        {
            get { return _gridControl.CurrentRow == null ? -1 : _gridControl.CurrentRow.Index; }
        }

        public DataRow GetDataRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= _gridControl.Rows.Count)
            {
                return null;
            }
            DataRowView rowView = _gridControl.Rows[rowHandle].DataBoundItem as DataRowView;
            return rowView == null ? null : rowView.Row;
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            DataRow row = GetDataRow(FocusedRowHandle);
            return row == null ? null : row[fieldName];
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor
    }

    public class EditorButton
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        protected override void OnCreateControl()
        {
            if (Appearance.Options.UseForeColor)
            {
                ForeColor = Appearance.ForeColor;
            }
            base.OnCreateControl();
        }
    }

    public class RepositoryItemTextEdit : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
    }

    public class EditorButtonCollection
    {
        internal ButtonEdit Owner;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Owner.AddButton(button);
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        internal ButtonEdit Owner;

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        /// <summary>
        /// DisableTextEditor keeps the user from typing; code can still set the text.
        /// </summary>
        public TextEditStyles TextEditStyle
        {
            get { return Owner.ReadOnly ? TextEditStyles.DisableTextEditor : TextEditStyles.Standard; }
            set { Owner.ReadOnly = value == TextEditStyles.DisableTextEditor; }
        }
    }

    /// <summary>
    /// A text box with buttons at its right side that raise ButtonClick.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            Properties = new RepositoryItemButtonEdit { Owner = this };
            Properties.Buttons.Owner = this;
        }

        public event ButtonPressedEventHandler ButtonClick;

        public new RepositoryItemButtonEdit Properties { get; }

        internal void AddButton(EditorButton button)
        {
            Button control = new EditorButtonControl { Text = "...", Dock = DockStyle.Right, Width = 26, Cursor = Cursors.Default };
            control.Click += (sender, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
            Controls.Add(control);
        }

        /// <summary>
        /// A button that does not take the focus, so the text box keeps it while the button is clicked.
        /// </summary>
        private class EditorButtonControl : Button
        {
            public EditorButtonControl()
            {
                SetStyle(ControlStyles.Selectable, false);
            }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (XtraMessageBoxForm box = new XtraMessageBoxForm(text, caption, buttons))
            {
                return box.ShowDialog();
            }
        }
    }

    /// <summary>
    /// The modal window of XtraMessageBox: the text, and a button for each answer.
    /// </summary>
    public class XtraMessageBoxForm : Form
    {
        public XtraMessageBoxForm(string text, string caption, MessageBoxButtons buttons)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 140);
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            DialogResult[] answers = buttons == MessageBoxButtons.YesNo
                ? new[] { DialogResult.No, DialogResult.Yes }
                : new[] { DialogResult.OK };
            foreach (DialogResult answer in answers)
            {
                string buttonText = answer == DialogResult.Yes ? "是" : answer == DialogResult.No ? "否" : "确定";
                buttonPanel.Controls.Add(new Button { Text = buttonText, DialogResult = answer });
            }
            Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(buttonPanel);
        }
    }
}
