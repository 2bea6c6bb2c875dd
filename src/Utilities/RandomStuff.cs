using System.ComponentModel;
using System.Diagnostics;

namespace HomeBase.Utilities
{
    public static class RandomStuff
    {
        /// <summary>
        /// True inside the forms designer, whose process is the IDE (devenv).
        /// </summary>
        public static bool IsInIde
        {
            get
            {
                return LicenseManager.UsageMode == LicenseUsageMode.Designtime
                       || Process.GetCurrentProcess().ProcessName.ToLowerInvariant() == "devenv";
            }
        }
    }
}
