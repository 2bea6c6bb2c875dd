using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using HomeBase.UI.EditControls;
using HomeBase.UI.MetaModel;
using HomeBase.UI.Shell;

namespace HomeBase.Tests
{
    /// <summary>Drives the program's forms as a user does; shared by the test classes.</summary>
    internal static class FormHelpers
    {
        /// <summary>Shows a main window of the program's own, as HomeBaseApp.Main does, with the start-up and exit prompts off.</summary>
        internal static MainForm ShowMainWindow(AppFixture app)
        {
            // As HomeBaseApp.Main does: workers and binding sources report back to this thread.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            app.Model.Settings.SetBoolSetting("firstlaunch.showimportwizard", false);
            foreach (string prompt in new[] { "closeconfirmation", "sendupdates", "backuponexit" })
                app.Model.Settings.SetBoolSetting("disable.message." + prompt, true);
            MainForm main = new MainForm();
            HomeBaseApp.MainApplicationWindow = main;
            main.Initialize();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>Runs act on the next form of type T that opens (e.g. a modal dialog); if act throws, the error is written and the form closed, so the test goes on to its assertions.</summary>
        internal static void OnNextForm<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                try { act(form); }
                catch (Exception ex) { Console.Error.WriteLine(ex); form.Dispose(); }
            };
            timer.Start();
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        internal static void SetField(Control form, string field, object value)
        {
            ((HBEditControl)form.Controls.Find(field + "Edit", true)[0]).EditValue = value;
        }

        /// <summary>Clicks the menu entry showing the caption of the form's bar item (a BaseEditForm field) or the given text.</summary>
        internal static void Click(Control form, string barItemField)
        {
            FieldInfo fi = typeof(BaseEditForm).GetField(barItemField, BindingFlags.NonPublic | BindingFlags.Instance);
            string caption = fi != null ? ((BarItem)fi.GetValue(form)).Caption : barItemField;
            AllItems(form).First(i => i.Text == caption).PerformClick();
        }

        internal static IEnumerable<ToolStripItem> AllItems(Control c)
        {
            foreach (Control child in c.Controls)
            {
                ToolStrip strip = child as ToolStrip;
                if (strip != null)
                    foreach (ToolStripItem i in Flatten(strip.Items)) yield return i;
                foreach (ToolStripItem i in AllItems(child)) yield return i;
            }
        }

        internal static IEnumerable<ToolStripItem> Flatten(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                ToolStripDropDownItem dd = i as ToolStripDropDownItem;
                if (dd != null)
                    foreach (ToolStripItem j in Flatten(dd.DropDownItems)) yield return j;
            }
        }

        internal static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c)) yield return d;
            }
        }
    }
}
