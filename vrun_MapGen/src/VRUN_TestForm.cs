using System.Windows.Forms;
using CefSharp.WinForms;

namespace VRUN
{
    /// <summary>
    /// Takes the grid's place in the designer while a room or a map is tested in the game.
    /// </summary>
    public class VRUN_TestForm : Form
    {
        public ChromiumWebBrowser browser;
        public string lastUrl = "";

        public VRUN_TestForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            browser = new ChromiumWebBrowser("about:blank") { Dock = DockStyle.Fill, Visible = false };
            Controls.Add(browser);
        }

        /// <summary>
        /// The game reads testlevel.txt from the web server; debug starts it on the tested room.
        /// </summary>
        public void RestartGame(bool debug)
        {
            lastUrl = VRUN_Core.coreForm.WebServerReadPath + "/index.html?power=" + VRUN_Core.coreForm.Power + (debug ? "&debug" : "");
            browser.Visible = true;
            browser.Load(lastUrl);
        }
    }
}
