using System;
using System.Globalization;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using Common.Logging;
using HomeBase.Properties;

namespace HomeBase.Utilities
{
    /// <summary>
    /// Where the program's files live: installed files beside the exe, user data under
    /// ApplicationData/HomeBase (or the folder named by the HOMEBASE_DATA environment variable).
    /// </summary>
    public static class ApplicationUtil
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ApplicationUtil));

        public const string DataFolderVariable = "HOMEBASE_DATA";
        public const string UpdaterFileName = "HomeBaseUpdater.exe";

        /// <summary>
        /// The per-user data folder; it is created when missing.
        /// </summary>
        public static string GetLocalFileStorage()
        {
            string folder = Environment.GetEnvironmentVariable(DataFolderVariable);
            if (!StringEval.HasValue(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HomeBase");
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A path under the data folder; forward or back slashes in the name both work.
        /// </summary>
        public static string GetFilePath(string fileName)
        {
            return Path.Combine(GetLocalFileStorage(), NormalizeSeparators(fileName));
        }

        /// <summary>
        /// A path beside the program's exe (init, templates, dictionaries).
        /// </summary>
        public static string GetInstalledFilePath(string fileName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, NormalizeSeparators(fileName));
        }

        /// <summary>
        /// Opens a text file for reading while others may still have it open; the encoding comes
        /// from a byte order mark, else the most probable one for the content.
        /// </summary>
        public static StreamReader OpenFileStream(string fileName)
        {
            Encoding encoding = FileEncoding.FileEncodingUtil.GetMostProbableCharSet(fileName);
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return new StreamReader(stream, encoding, true);
        }

        /// <summary>
        /// Lets every local user change the file (the data is shared by all accounts). Only
        /// possible on Windows; elsewhere, and on failure, it only logs.
        /// </summary>
        public static void SetFilePermissionsForAllUsers(string fileName)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || !File.Exists(fileName))
                return;
            try
            {
                FileSecurity security = File.GetAccessControl(fileName);
                SecurityIdentifier users = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                security.AddAccessRule(new FileSystemAccessRule(users, FileSystemRights.Modify, AccessControlType.Allow));
                File.SetAccessControl(fileName, security);
            }
            catch (Exception ex)
            {
                log.Warn(string.Format("Could not open file permissions for all users: {0}", fileName), ex);
            }
        }

        /// <summary>
        /// The updater program beside the exe, or empty when it is not installed.
        /// </summary>
        public static string GetApplicationUpdaterPath()
        {
            string path = GetInstalledFilePath(UpdaterFileName);
            return File.Exists(path) ? path : string.Empty;
        }

        /// <summary>
        /// The update list URL for the current UI language (setting UpdateUrl_&lt;language&gt;),
        /// English for any other language.
        /// </summary>
        public static string GetApplicationUpdateUrl()
        {
            switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
            {
                case "de":
                    return Settings.Default.UpdateUrl_German;
                case "fr":
                    return Settings.Default.UpdateUrl_French;
                case "es":
                    return Settings.Default.UpdateUrl_Spanish;
                case "it":
                    return Settings.Default.UpdateUrl_Italian;
                default:
                    return Settings.Default.UpdateUrl_English;
            }
        }

        private static string NormalizeSeparators(string fileName)
        {
            return (fileName ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }
    }
}
