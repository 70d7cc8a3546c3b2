// Stand-in for the till's host framework (namespaces Regent.*), which cannot be had here: its base
// controls, the logged-in user and shop, the server's and the shop's options (table StubOption of
// stubs/stubs.sql), the filter tables of service calls, and receipt printing, a device, which here
// renders the receipt as text into a file of the print folder or a preview window.
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Torvoza.Fgs.Agent;

namespace Regent.Windows
{
    public class FormDialogRegent : Form
    {
        private SizeF tableScale = new SizeF(1F, 1F);

        /// <summary>
        /// Windows Forms does not validate a modal dialog's controls when the dialog closes; Mono does,
        /// through this method. The host's dialogs close as they do on Windows.
        /// </summary>
        public override bool ValidateChildren()
        {
            return Modal || base.ValidateChildren();
        }

        /// <summary>
        /// Windows Forms auto-scales a TableLayoutPanel's Absolute column and row styles, and the margins of
        /// controls, with the form; Mono scales only the controls' bounds. The host's dialogs keep the factor
        /// and scale their tables once on load, after their controls, so that no cell squeezes a control.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            tableScale = new SizeF(tableScale.Width * factor.Width, tableScale.Height * factor.Height);
        }

        protected override void OnLoad(EventArgs e)
        {
            foreach (TableLayoutPanel table in Controls.OfType<TableLayoutPanel>())
            {
                foreach (ColumnStyle column in table.ColumnStyles.Cast<ColumnStyle>().Where(style => style.SizeType == SizeType.Absolute))
                {
                    column.Width *= tableScale.Width;
                }
                foreach (RowStyle row in table.RowStyles.Cast<RowStyle>().Where(style => style.SizeType == SizeType.Absolute))
                {
                    row.Height *= tableScale.Height;
                }
                foreach (Control control in table.Controls)
                {
                    Padding margin = control.Margin;
                    control.Margin = new Padding((int)Math.Round(margin.Left * tableScale.Width), (int)Math.Round(margin.Top * tableScale.Height), (int)Math.Round(margin.Right * tableScale.Width), (int)Math.Round(margin.Bottom * tableScale.Height));
                }
            }
            tableScale = new SizeF(1F, 1F);
            base.OnLoad(e);
        }
    }

    public class ButtonRegent : SimpleButton
    {
        public string ButtonName { get; set; }
    }

    public class TextBoxRegent : TextEdit
    {
    }

    public class LabelRegent : Label
    {
    }

    public class DataGridViewRegent : GridControl
    {
    }
}

namespace Regent.Generic.GlobalRegent
{
    public static class GlobalRegentObject
    {
        public static string UserID { get; } = ConfigurationManager.AppSettings["UserID"];

        public static string ShopID { get; } = ConfigurationManager.AppSettings["ShopID"];

        /// <summary>
        /// The business date of the till: today.
        /// </summary>
        public static DateTime ShopDate
        {
            get { return DateTime.Today; }
        }
    }
}

namespace Regent.Generic
{
    public class GenericObject
    {
        /// <summary>
        /// True when the till works without its server.
        /// </summary>
        public static bool IsOffline { get; set; } = "true".Equals(ConfigurationManager.AppSettings["IsOffline"], StringComparison.OrdinalIgnoreCase);

        public static string ConvertToString(object value)
        {
            return Convert.ToString(value);
        }
    }

    public class WebServiceRegentGeneric
    {
        /// <summary>
        /// The value of a server option, or "" when it is not set.
        /// </summary>
        public string GetOptions(string optionName)
        {
            return Regent.LocalBusiness.ChannelOptions.GetCustomerValue("", optionName);
        }
    }
}

namespace Regent.LocalBusiness
{
    public class ChannelOptions
    {
        /// <summary>
        /// The value of a shop's option, or "" when it is not set.
        /// </summary>
        public static string GetCustomerValue(string customerID, string optionName)
        {
            DataTable option = Database.Query("SELECT OptionValue FROM StubOption WHERE Customer_ID = @p0 AND OptionName = @p1", customerID, optionName).Tables[0];
            return option.Rows.Count == 0 ? "" : option.Rows[0][0].ToString();
        }
    }
}

namespace Regent.Business
{
    public class BusinessCommon
    {
        /// <summary>
        /// A DataSet with one empty filter table of Name and Value rows.
        /// </summary>
        public static DataSet GetFilterDataSet()
        {
            DataSet filter = new DataSet();
            DataTable table = filter.Tables.Add("Filter");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Value", typeof(object));
            return filter;
        }

        public static void AddFilter(string name, object value, DataTable table)
        {
            table.Rows.Add(name, value);
        }
    }
}

namespace Regent.Print
{
    public class ModulePrint
    {
        /// <summary>
        /// Shows the receipt; its button, captioned with the title, prints it as DirectPrint does.
        /// </summary>
        public static void ShowPrintPreview(string template, string printer, DataSet data, string title)
        {
            using (Form preview = new Form { Text = title, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false })
            {
                preview.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = Render(template, data) });
                preview.Controls.Add(new Button { Text = title, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK });
                if (preview.ShowDialog() == DialogResult.OK)
                {
                    DirectPrint(template, printer, data);
                }
            }
        }

        /// <summary>
        /// Prints the receipt into a new file of the print folder that App.config names.
        /// </summary>
        public static void DirectPrint(string template, string printer, DataSet data)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["PrintFolder"]);
            Directory.CreateDirectory(folder);
            string file = template + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt";
            File.WriteAllText(Path.Combine(folder, file), Render(template, data));
        }

        private static string Render(string template, DataSet data)
        {
            StringBuilder text = new StringBuilder(template).AppendLine();
            foreach (DataTable table in data.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        text.AppendLine(column.ColumnName + ": " + row[column]);
                    }
                }
            }
            return text.ToString();
        }
    }
}
