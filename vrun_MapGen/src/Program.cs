using System;
using System.Windows.Forms;

namespace VRUN
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new VRUN_LaunchForm());
        }

        /// <summary>
        /// Opens the window of one mode word: DESIGN shows the designer; OFFLINE and ONLINE open
        /// the game window as the designer's "switch to game mode" does, so the designer is
        /// loaded first for its server config and local server.
        /// </summary>
        public static void StartAuxApp(string[] args)
        {
            var designer = new VRUN_CoreForm();
            designer.Show();
            if (args[0] == "DESIGN") return;

            designer.Hide();
            VRUN_RunForm.Offline = args[0] == "OFFLINE";
            new VRUN_RunForm().Show();
        }
    }
}
