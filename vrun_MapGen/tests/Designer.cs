using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VRUN.Tests
{
    /// <summary>
    /// Runs the designer as the program does, on one UI thread with a message loop, in a fresh
    /// start folder holding a copy of the shipped rooms\. Forms are hidden, never closed: closing
    /// the designer or the game window ends the process.
    /// </summary>
    static class Designer
    {
        static readonly Control ui;

        static Designer()
        {
            var ready = new ManualResetEvent(false);
            Control created = null;
            var thread = new Thread(() =>
            {
                created = new Control();
                created.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            ui = created;
            // Disposed forms are not closed when the runner ends, so no closing handler ends it
            // with a kill.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Run(() =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    form.Dispose();
            });
        }

        public static VRUN_CoreForm Form => VRUN_Core.coreForm;

        public static T Run<T>(Func<T> action) => (T)ui.Invoke(action);

        public static void Run(Action action) => ui.Invoke(action);

        /// <summary>A new start folder, with the shipped rooms and the server's write folder.</summary>
        public static string NewStartFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vrun-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "rooms"));
            Directory.CreateDirectory(Path.Combine(dir, "vrun"));
            foreach (var file in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(Designer).Assembly.Location), "rooms")))
                File.Copy(file, Path.Combine(dir, "rooms", Path.GetFileName(file)));
            return dir;
        }

        /// <summary>Starts a designer in the given start folder (a new one by default).</summary>
        public static VRUN_CoreForm Start(string dir = null)
        {
            VRUN_Core.currentDir = dir ?? NewStartFolder();
            VRUN_Core.currentRoom = new RoomTemplate();
            VRUN_Core.currentRoomDisplayLayer = "BASE";
            VRUN_Core.CurrentTile = null;
            return Run(() =>
            {
                Form?.Hide();
                var form = new VRUN_CoreForm();
                form.Show();
                return form;
            });
        }

        public static T Find<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

        public static void Click(string button) => Run(() => Find<Button>(button).PerformClick());

        /// <summary>Raises a control's protected On... event method, as a user's action would.</summary>
        public static void Raise(Control control, string method, EventArgs e = null)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e is MouseEventArgs ? typeof(MouseEventArgs) : typeof(EventArgs) }, null)
                .Invoke(control, new object[] { e ?? EventArgs.Empty });
        }

        /// <summary>Runs the action on the UI thread and returns the texts of the message boxes it showed, each closed as a user would.</summary>
        public static List<string> Messages(Action action)
        {
            var texts = new List<string>();
            Run(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                try { action(); }
                finally { timer.Dispose(); }
            });
            return texts;
        }

        /// <summary>The grid's picture box of cell x, y.</summary>
        public static PictureBox Cell(int x, int y) => VRUN_Core.lgForm.Controls[0].Controls.Cast<PictureBox>().Single(pb => pb.Location.X == 32 * x && pb.Location.Y == 32 * y);

        public static void Select(string combo, string item) => Run(() => Find<ComboBox>(combo).SelectedItem = item);

        public static void Type(string textBox, string text) => Run(() => Find<TextBox>(textBox).Text = text);

        public static string RoomFile(string name) => Path.Combine(VRUN_Core.currentDir, "rooms", name + ".xml");
    }
}
