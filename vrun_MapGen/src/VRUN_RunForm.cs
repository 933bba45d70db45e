using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CefSharp.WinForms;

namespace VRUN
{
    /// <summary>
    /// The game window. Offline, the game asks the server it came from for /randommap.
    /// </summary>
    public class VRUN_RunForm : Form
    {
        public static bool Offline;
        public ChromiumWebBrowser browser;

        public VRUN_RunForm()
        {
            Text = "VRUN : Corrupt the World";
            ClientSize = new Size(1024, 768);
            browser = new ChromiumWebBrowser(VRUN_Core.coreForm.WebServerReadPath + "/index.html" + (Offline ? "?offline" : "")) { Dock = DockStyle.Fill };
            Controls.Add(browser);
            // As with the designer, closing the game ends the process and its hidden forms.
            FormClosing += (sender, e) => Process.GetCurrentProcess().Kill();
        }
    }
}
