using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torvoza.Eip.Tests
{
    /// <summary>
    /// Drives the forms as a user would: each step waits until a window of its kind is on top, then
    /// acts on it; a step that opens a modal window lets the next step answer that window.
    /// </summary>
    internal sealed class Ui
    {
        private readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> _steps = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();

        /// <summary>
        /// The texts of the message boxes answered, in order.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        public Ui On<T>(Action<T> act) where T : Form
        {
            return On(form => form is T, form => act((T)form));
        }

        public Ui On(Func<Form, bool> match, Action<Form> act)
        {
            _steps.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
            return this;
        }

        /// <summary>
        /// Reads the next XtraMessageBox and presses its button.
        /// </summary>
        public Ui Reply(string button = "确定")
        {
            return On<XtraMessageBoxForm>(box =>
            {
                Messages.Add(box.Controls.OfType<Label>().Single().Text);
                Click(box.Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<Button>().Single(b => b.Text == button));
            });
        }

        /// <summary>
        /// Shows the form and runs the steps; then closes what is still open, innermost first, and throws what failed.
        /// </summary>
        public void Run(Form start)
        {
            Exception failure = null;
            int next = 0;
            DateTime deadline = DateTime.Now.AddSeconds(20);
            System.Threading.ThreadExceptionEventHandler recordFailure = (sender, e) => failure = failure ?? e.Exception;
            Application.ThreadException += recordFailure;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    if (next < _steps.Count && failure == null && DateTime.Now < deadline)
                    {
                        if (form != null && _steps[next].Key(form))
                        {
                            Action<Form> act = _steps[next++].Value;
                            form.BeginInvoke((Action)(() =>
                            {
                                try
                                {
                                    act(form);
                                }
                                catch (Exception ex)
                                {
                                    failure = failure ?? ex;
                                }
                            }));
                        }
                        return;
                    }
                    if (form != null && DateTime.Now > deadline.AddSeconds(5))
                    {
                        failure = failure ?? new TimeoutException("a window would not close");
                        form.Dispose();
                    }
                    else if (form != null)
                    {
                        form.BeginInvoke((Action)form.Close);
                    }
                };
                timer.Start();
                Application.Run(start);
            }
            Application.ThreadException -= recordFailure;
            if (failure != null)
            {
                throw new Exception("failed at step " + next, failure);
            }
            Assert.True(next == _steps.Count, "step " + next + " found no window to act on");
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static void Click(Control root, string name)
        {
            Click(Find<Button>(root, name));
        }

        /// <summary>
        /// Clicks the button as the mouse does: it takes the focus, then raises Click.
        /// </summary>
        public static void Click(Button button)
        {
            button.Focus();
            button.PerformClick();
        }

        /// <summary>
        /// Raises a user's input on a control through its protected On… method, e.g. OnKeyDown.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }
    }
}
