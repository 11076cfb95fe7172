using System;

namespace BrariVan.Utility.Common
{
    public static class SystemUtility
    {
        /// <summary>Collects garbage now, giving memory back.</summary>
        public static void FlushMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>True on Windows Vista or later.</summary>
        public static bool IsVista()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
        }
    }
}
