// Stand-in for the outside HomeBase updater: started as "HomeBaseUpdater.exe /checknow|/silent -url <url>", it reads the
// newest version (first line of the update list at the URL) and compares it with HomeBase.exe beside it. It installs nothing.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace HomeBaseUpdater
{
    internal static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            int u = Array.IndexOf(args, "-url");
            if (args.Length == 0 || u < 0 || u + 1 >= args.Length)
            {
                Console.Error.WriteLine("usage: HomeBaseUpdater /checknow|/silent -url <update list URL>");
                return 2;
            }
            bool silent = args[0] == "/silent";
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HomeBase.exe");
            Version installed = File.Exists(program) ? AssemblyName.GetAssemblyName(program).Version : new Version(0, 0);
            string report;
            bool newer = false;
            try
            {
                string offered = new WebClient().DownloadString(args[u + 1]).Split('\n')[0].Trim();
                newer = new Version(offered) > installed;
                report = newer ? string.Format("HomeBase {0} is available (installed: {1}).", offered, installed)
                    : string.Format("HomeBase {0} is up to date (newest: {1}).", installed, offered);
            }
            catch (Exception ex)
            {
                report = "Could not check for updates: " + ex.Message;
            }
            Console.WriteLine(report);
            string reportFile = Environment.GetEnvironmentVariable("HOMEBASE_UPDATER_REPORT");
            if (!string.IsNullOrEmpty(reportFile))
                File.AppendAllText(reportFile, args[0] + " " + report + Environment.NewLine);
            else if (!silent || newer)
                MessageBox.Show(report, "HomeBase updates");
            return 0;
        }
    }
}
