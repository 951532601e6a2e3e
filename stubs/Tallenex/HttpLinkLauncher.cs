// Stand-in for the vendor's Tallenex.Gui.Controls library, which cannot be had.
using System.Diagnostics;

namespace Tallenex.Gui.Controls
{
    public static class HttpLinkLauncher
    {
        /// <summary>Asks the system to open the address with its default program.</summary>
        public static void OpenLink(string url) => Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
    }
}
