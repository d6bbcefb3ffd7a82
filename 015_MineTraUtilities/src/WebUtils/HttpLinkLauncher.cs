using System;
using System.Diagnostics;

namespace MineTra.Utilities.WebUtils
{
    /// <summary>
    /// Opens web links with the system's handler for them (the default browser).
    /// </summary>
    public static class HttpLinkLauncher
    {
        public static void OpenLink(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentException("No link to open.", nameof(url));
            Process.Start(new ProcessStartInfo(url.Trim()) { UseShellExecute = true });
        }
    }
}
