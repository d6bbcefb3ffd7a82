using System;
using System.Diagnostics;

namespace MineTra.Utilities.WebUtils
{
    /// <summary>
    /// Opens web links with the system's handler for them (the default browser): the shell on
    /// Windows, "open" on macOS and the desktop's "xdg-open" elsewhere.
    /// </summary>
    public static class HttpLinkLauncher
    {
        public static void OpenLink(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentException("No link to open.", nameof(url));
            url = url.Trim();
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Unix:
                case PlatformID.MacOSX:
                    string opener = Environment.OSVersion.Platform == PlatformID.MacOSX ? "open" : "xdg-open";
                    Process.Start(new ProcessStartInfo(opener, "\"" + url.Replace("\"", "%22") + "\"") { UseShellExecute = false });
                    break;
                default:
                    Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                    break;
            }
        }
    }
}
