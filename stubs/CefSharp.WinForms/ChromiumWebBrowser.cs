// STAND-IN for CefSharp's ChromiumWebBrowser (CefSharp.WinForms). The embedded Chromium renderer
// can't be had here, so this control renders no page: it only shows, as text, the address it
// was told to load.
using System.Drawing;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Label
    {
        public string Address { get; private set; }

        public ChromiumWebBrowser(string address)
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
            UseMnemonic = false;
            Load(address);
        }

        public void Load(string url)
        {
            Address = url;
            Text = url;
        }
    }
}
