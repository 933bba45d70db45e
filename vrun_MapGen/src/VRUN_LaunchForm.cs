/*
 * Launcher window whose mode buttons hide it and pass a single mode word to Program.StartAuxApp;
 * the credit label and the lower button open web pages instead.
 */
using System;
using System.Windows.Forms;

namespace VRUN
{
    public partial class VRUN_LaunchForm : Form
    {
        public VRUN_LaunchForm()
        {
            InitializeComponent();
        }

        private void VRUN_LaunchForm_Load(object sender, EventArgs e)
        {

        }

        private void btnOnline_Click(object sender, EventArgs e)
        {
            string[] parameter = { "ONLINE" };
            // Hide only makes the form invisible, so it is not disposed before StartAuxApp runs.
            Hide();
            Program.StartAuxApp(parameter);
        }

        private void btnOffline_Click(object sender, EventArgs e)
        {
            string[] parameter = { "OFFLINE" };
            Hide();
            Program.StartAuxApp(parameter);
        }

        private void btnDesign_Click(object sender, EventArgs e)
        {
            string[] parameter = { "DESIGN" };
            Hide();
            Program.StartAuxApp(parameter);
        }

        private void lbRSMedia_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address hands it to the system's default handler.
            System.Diagnostics.Process.Start("https://tordavik.example");
        }

        private void btnVisitVirusRun_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://virus.example");
        }
    }
}
