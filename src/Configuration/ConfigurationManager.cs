/*
 * Saves and restores a WinForms form's position, size and window state as XML in isolated storage
 * scoped to the current user and assembly. WriteFormSettings captures the form's bounds into a
 * WindowState and serializes it to a file named from the form's type name or a supplied sub-name.
 * ReadFormSettings deserializes that same file and, if it gets a result, applies the values and
 * pulls the form back onto its screen. Both methods log and swallow every exception, so a missing
 * or unreadable file leaves the form's layout as it was. Reads and writes must pass the same
 * subName to reach the same file.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using Common.Logging;
using HomeBase.Utilities;


namespace HomeBase.Configuration
{
    public class ConfigurationManager
    {
        /// <summary>
        /// {0} is filled with the form's type name or the override, e.g. a form of type MainForm
        /// with no override maps to "Homebase.UI.MainForm.config".
        /// </summary>
        private const string UISTATE_FILENAME = "Homebase.UI.{0}.config";

        private static readonly ILog log = LogManager.GetLogger(typeof (ConfigurationManager));

        /// <summary>
        /// Opened once in the constructor and shared by every read and write on this instance.
        /// </summary>
        private readonly IsolatedStorageFile isoStore;

        public ConfigurationManager()
        {
            isoStore = IsolatedStorageFile.GetStore(IsolatedStorageScope.User |
                                                    IsolatedStorageScope.Assembly,
                                                    null, null);
        }

        public void ReadFormSettings(Form form, string subName)
        {
            WindowState newWindowState = null;
            var x = new XmlSerializer(typeof (WindowState));
            StreamReader reader = null;
            try
            {
                // OpenOrCreate makes a first read create an empty file; deserializing it throws,
                // the error is logged, and newWindowState stays null.
                reader = new StreamReader(new IsolatedStorageFileStream(GetFileNameForForm(form, subName),
                                                                        FileMode.OpenOrCreate, isoStore));
                newWindowState = (WindowState)x.Deserialize(reader);
            }
            catch(Exception ex)
            {
                log.Error(ex.Message,ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            // Runs even after a failed read; a null state makes SetWindowStateForForm do nothing,
            // so the form keeps its default layout.
            SetWindowStateForForm(form, newWindowState);
        }

        public void WriteFormSettings(Form form, string subName)
        {
            WindowState newWindowState = GetNewWindowStateFromForm(form);

            var x = new XmlSerializer(typeof (WindowState));

            StreamWriter writer = null;
            try
            {
                // FileMode.Create truncates an existing file, so a shorter new document leaves no
                // trailing bytes of the old one behind.
                writer = new StreamWriter(new IsolatedStorageFileStream(GetFileNameForForm(form, subName),
                                                                        FileMode.Create, isoStore));
                x.Serialize(writer, newWindowState);


            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();

                }
            }

        }

        private static void SetWindowStateForForm(Form form, WindowState newWindowState)
        {
            if (newWindowState != null)
            {
                // StartPosition must be Manual or the form would reposition itself on show and
                // ignore Top and Left. The window state is applied last, after the bounds are
                // corrected, so a maximized form still has the saved normal bounds to restore to.
                form.SuspendLayout();
                form.StartPosition = FormStartPosition.Manual;
                form.Top = newWindowState.Top;
                form.Left = newWindowState.Left;
                form.Width = newWindowState.Width;
                form.Height = newWindowState.Height;
                CorrectForMultipleMonitors(form);
                form.WindowState = newWindowState.FormWindowState;
                form.ResumeLayout();
            }
        }

        /// <summary>
        /// A minimized or maximized form's own bounds are not its normal-size bounds, so
        /// RestoreBounds is saved in those cases and restored later as the normal size.
        /// </summary>
        private static WindowState GetNewWindowStateFromForm(Form form)
        {
            var newWindowState = new WindowState();
            newWindowState.FormWindowState = form.WindowState;
            if (form.WindowState != FormWindowState.Normal)
            {
                newWindowState.Height = form.RestoreBounds.Height;
                newWindowState.Width = form.RestoreBounds.Width;
                newWindowState.Left = form.RestoreBounds.Left;
                newWindowState.Top = form.RestoreBounds.Top;
            }
            else
            {
                newWindowState.Height = form.Height;
                newWindowState.Width = form.Width;
                newWindowState.Left = form.Left;
                newWindowState.Top = form.Top;
            }
            return newWindowState;
        }


        //http://stackoverflow.com/questions/252977/c-sharp-winforms-remember-size-and-location

        private static void CorrectForMultipleMonitors(Form form)
        {
            // Reading Handle creates the window handle if it does not exist yet.
            Screen screen = Screen.FromHandle(form.Handle);
            // Vertically the whole form must fit: with a screen spanning 0 to 1080, Top 900 and
            // Height 300 give 1200 > 1080, so Top snaps to 0.
            if (form.Top < screen.Bounds.Top || form.Top + form.Height > (screen.Bounds.Top + screen.Bounds.Height))
            {
                form.Top = screen.Bounds.Top;
            }

            // Horizontally only 60 pixels need stay visible: on a screen 0 to 1920 wide, Left 1900
            // gives 1960 > 1920, so Left snaps to 0.
            if ((form.Left + form.Width - 60) < screen.Bounds.Left || form.Left + 60 > screen.Bounds.Left + screen.Bounds.Width)
            {
                form.Left = screen.Bounds.Left;
            }
        }

        private static string GetFileNameForForm(Form form, string overrideName)
        {
            string overrideValue = form.GetType().Name;
            // An override that passes StringEval.HasValue replaces the type name, letting two
            // instances of one form class keep separate files.
            if (StringEval.HasValue(overrideName))
            {
                overrideValue = overrideName;
            }

            return string.Format(UISTATE_FILENAME, overrideValue);
        }



    }


    /// <summary>
    /// The XML root and element names fix the stored file format; renaming them stops previously
    /// saved files from deserializing.
    /// </summary>
    [XmlRoot("WindowState")]
    public class WindowState
    {
        //Left (integer)
        //Top (integer)
        //Width (integer)
        //Height (integer)
        //FormWindowState (FormWindowState)
        private int left;
        private int top;
        private int width;
        private int height;
        private FormWindowState windowState;


        [XmlElement("left")]
        public int Left
        {
            get { return left; }
            set { left = value; }
        }

        [XmlElement("top")]
        public int Top
        {
            get { return top; }
            set { top = value; }
        }

        [XmlElement("width")]
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        [XmlElement("height")]
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        [XmlElement("formWindowState")]
        public FormWindowState FormWindowState
        {
            get { return windowState; }
            set { windowState = value; }
        }
    }
}
