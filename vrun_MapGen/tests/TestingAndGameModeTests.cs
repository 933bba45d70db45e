/*
 * Checks the server settings, the local web server and the designer's test and game modes. Tests
 * read the testlevel.txt the designer writes into its write folder and send HTTP requests to the
 * local server on port 50731. They also check the addresses the test and game browsers load. The
 * server lives in the static VRUN_Server.singleVrunServer, so it outlasts the designer that
 * started it unless a test drops it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static VRUN.Tests.Designer;

namespace VRUN.Tests
{
    public class TestingAndGameModeTests
    {
        /// <summary>
        /// With the default %OFFLINE% paths, the designer's write folder is the vrun folder of the
        /// start folder.
        /// </summary>
        static string WriteFolder => Path.Combine(VRUN_Core.currentDir, "vrun");
        static string TestLevel => File.ReadAllText(Path.Combine(WriteFolder, "testlevel.txt"));

        static void LoadRoom(string name)
        {
            Run(() => Designer.Form.lbRoomTemplates.SelectedItem = name);
            Click("btnLoadRoom");
        }

        [Fact]
        public void Settings_EditUnlocksPaths_LeaveWritesFiles_NextStartReadsThem()
        {
            Start();
            var read = Find<TextBox>("tbWebServerReadPath");
            Assert.False(read.Enabled);
            Click("btnEditWebServerConfig");
            Assert.True(read.Enabled && Find<TextBox>("tbAutoResourcesPath").Enabled);
            Assert.Equal("Save", Find<Button>("btnEditWebServerConfig").Text);

            // Leaving the read box writes both paths into READPATH.txt and WRITEPATH.txt in the
            // start folder, and the next start reads them back.
            Run(() => { read.Text = "http://localhost:50731"; Find<TextBox>("tbWebServerWritePath").Text = "/tmp/game"; Raise(read, "OnLeave"); });
            Assert.Equal("http://localhost:50731", File.ReadAllText(Path.Combine(VRUN_Core.currentDir, "READPATH.txt")));
            Assert.Equal("/tmp/game", File.ReadAllText(Path.Combine(VRUN_Core.currentDir, "WRITEPATH.txt")));
            Click("btnEditWebServerConfig");
            Assert.False(read.Enabled);

            var again = Start(VRUN_Core.currentDir);
            Assert.Equal("/tmp/game", again.WebServerWritePath);

            // Without READPATH.txt, a start falls back to %OFFLINE% for both paths and rewrites
            // WRITEPATH.txt with it.
            File.Delete(Path.Combine(VRUN_Core.currentDir, "READPATH.txt"));
            var reset = Start(VRUN_Core.currentDir);
            Assert.Equal(("%OFFLINE%", "%OFFLINE%"), (reset.tbWebServerReadPath.Text, reset.tbWebServerWritePath.Text));
            Assert.Equal("%OFFLINE%", File.ReadAllText(Path.Combine(VRUN_Core.currentDir, "WRITEPATH.txt")));
        }

        [Fact]
        public void LocalServer_AnswersWriteFolderFiles_404_AndRandomMaps_AlsoForABlankReadPath()
        {
            var form = Start();
            // A %OFFLINE% read path resolves to the local server's address.
            Assert.Equal("http://localhost:50731", form.WebServerReadPath);
            Assert.NotNull(VRUN_Server.singleVrunServer);
            File.WriteAllText(Path.Combine(WriteFolder, "level.txt"), "hello");

            using (var client = new HttpClient())
            {
                Assert.Equal("hello", client.GetStringAsync("http://localhost:50731/level.txt").Result);
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("http://localhost:50731/missing.js").Result.StatusCode);
                // GET /randommap must return a freshly generated map of seven linked grids.
                MapExport.AssertSevenLinkedGrids(client.GetStringAsync("http://localhost:50731/randommap").Result);
            }

            // The running server lets its address go, so only a start that starts one answers.
            ((HttpListener)typeof(VRUN_Server).GetField("listener", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(VRUN_Server.singleVrunServer)).Prefixes.Remove("http://localhost:50731/");
            VRUN_Server.singleVrunServer = null;
            string dir = NewStartFolder();
            // With the static cleared, the next start creates a server again, and an empty
            // READPATH.txt must act like %OFFLINE%.
            File.WriteAllText(Path.Combine(dir, "READPATH.txt"), "");
            File.WriteAllText(Path.Combine(dir, "WRITEPATH.txt"), "%OFFLINE%");
            Start(dir);
            File.WriteAllText(Path.Combine(WriteFolder, "level.txt"), "blank");
            Assert.Equal("blank", new WebClient().DownloadString("http://localhost:50731/level.txt"));
        }

        [Fact]
        public void TestCurrentRoom_WritesExport_SwitchesToTestMode_LoadsGameInDebug()
        {
            var form = Start();
            LoadRoom("vrun_crossroads");
            Select("cbLayerLevel", "2");
            Run(() => Find<NumericUpDown>("nmPower").Value = 3);
            // Testing a room exports it alone, with the shown layer 2 and its name among the first
            // fields. It disables the editing panels, shows the end-test panel and loads
            // index.html with the power value and &debug.
            Click("btnTestCurrentRoom");

            var room = MapExport.Rooms(TestLevel).Single();
            Assert.Equal(new[] { "1,1", "2", "", "", "", "", "crossroads" }, room.Take(7));
            Assert.Equal("7,0,0,0,0,0,0,0,15,0,0,0,0,0,0,7", room[14]);
            Assert.False(Find<Panel>("pnRoomSettings").Enabled || Find<Panel>("pnAllRoomTemplates").Enabled);
            Assert.True(Find<Panel>("pnEndTest").Visible);
            Assert.Equal("http://localhost:50731/index.html?power=3&debug", VRUN_Core.tForm.browser.Address);
            Assert.True(VRUN_Core.tForm.Visible && VRUN_Core.tForm.browser.Visible);
        }

        [Fact]
        public void TestCurrentRoom_WithBaseShownOrNoStartPoint_OnlyShowsItsMessage()
        {
            Start();
            LoadRoom("vrun_crossroads");
            // Testing needs a numbered layer shown and a start point (15) on BASE. If either is
            // missing, only its message appears, no testlevel.txt is written and the designer
            // stays in editing.
            Assert.Equal(new[] { "You need to select a level layer" }, Messages(() => Find<Button>("btnTestCurrentRoom").PerformClick()));

            Click("btnNewRoom");
            Select("cbLayerLevel", "1");
            Assert.Equal(new[] { "No starting point [S] was found on the BASE layer" }, Messages(() => Find<Button>("btnTestCurrentRoom").PerformClick()));

            Assert.False(File.Exists(Path.Combine(WriteFolder, "testlevel.txt")));
            Assert.True(Find<Panel>("pnStartTest").Visible);
        }

        [Fact]
        public void TestRandomMap_WritesSevenLinkedGrids_AndLoadsGameWithoutDebug()
        {
            Start();
            // A write folder that is missing ends the click with the write's message.
            Type("tbWebServerWritePath", Path.Combine(VRUN_Core.currentDir, "nowhere"));
            // Running the click on another task with a 30 second wait makes a click that never
            // returns fail the test rather than block it.
            var shown = Task.Run(() => Messages(() => Find<Button>("btnGenerateMap").PerformClick()));
            Assert.True(shown.Wait(TimeSpan.FromSeconds(30)), "the designer still tries to write the map");
            Assert.Contains("nowhere", Assert.Single(shown.Result));
            Assert.True(Find<Panel>("pnStartTest").Visible);

            Type("tbWebServerWritePath", "%OFFLINE%");
            // A random map writes seven linked grids and loads the game without &debug, at the
            // default power 1.
            Click("btnGenerateMap");

            MapExport.AssertSevenLinkedGrids(TestLevel);
            Assert.Equal("http://localhost:50731/index.html?power=1", VRUN_Core.tForm.browser.Address);
            Assert.True(Find<Panel>("pnEndTest").Visible);
        }

        [Fact]
        public void RestartReloadsSameGame_StopGoesBackToEditingAndBlanksBrowser()
        {
            Start();
            LoadRoom("vrun_crossroads");
            Select("cbLayerLevel", "1");
            Click("btnTestCurrentRoom");
            // The browser is sent elsewhere first, so Restart is seen to reload the last test
            // address.
            Run(() => VRUN_Core.tForm.browser.Load("http://localhost:50731/elsewhere"));

            Click("btnRestartTestGame");
            Assert.Equal("http://localhost:50731/index.html?power=1&debug", VRUN_Core.tForm.browser.Address);

            // Stop blanks the browser, hides the test form and brings back the grid with editing
            // enabled.
            Click("btnStopGameFrame");
            Assert.Equal("about:blank", VRUN_Core.tForm.browser.Address);
            Assert.False(VRUN_Core.tForm.Visible || VRUN_Core.tForm.browser.Visible);
            Assert.True(VRUN_Core.lgForm.Visible && Find<Panel>("pnRoomSettings").Enabled && Find<Panel>("pnStartTest").Visible);
        }

        [Fact]
        public void LeaveDesigner_HidesItAndOpensOfflineGameWindow()
        {
            var form = Start();
            // The game window is hidden at the end, never closed, because closing it kills the
            // process.
            Click("btnLaunchGame");

            var game = Application.OpenForms.OfType<VRUN_RunForm>().Last();
            Assert.True(VRUN_RunForm.Offline);
            Assert.False(form.Visible);
            Assert.True(game.Visible);
            Assert.Equal("http://localhost:50731/index.html?offline", game.browser.Address);
            Run(game.Hide);
        }

        [Fact]
        public void AutoUpdateResources_AtStart_MoveTheBuildFolderIntoWriteFolderResources()
        {
            string dir = NewStartFolder();
            string build = Path.Combine(dir, "build");
            Directory.CreateDirectory(build);
            File.WriteAllText(Path.Combine(build, "sprite.png"), "new");
            // RESPATH.txt names a build folder. At start its files replace what vrun\resources
            // held, and the build folder itself is removed.
            Directory.CreateDirectory(Path.Combine(dir, "vrun", "resources"));
            File.WriteAllText(Path.Combine(dir, "vrun", "resources", "old.png"), "old");
            File.WriteAllText(Path.Combine(dir, "READPATH.txt"), "%OFFLINE%");
            File.WriteAllText(Path.Combine(dir, "WRITEPATH.txt"), "%OFFLINE%");
            File.WriteAllText(Path.Combine(dir, "RESPATH.txt"), build);

            Start(dir);

            Assert.Equal(new[] { "sprite.png" }, Directory.GetFiles(Path.Combine(dir, "vrun", "resources")).Select(Path.GetFileName));
            Assert.False(Directory.Exists(build));
        }

        [Fact]
        public void Guide_IsShippedNextToTheProgram()
        {
            string guide = Path.Combine(Path.GetDirectoryName(typeof(VRUN_CoreForm).Assembly.Location), "guide.pdf");
            // A PDF file begins with %PDF.
            Assert.StartsWith("%PDF", File.ReadAllText(guide));
        }

        [Fact]
        public void Launcher_MapDesignerShowsDesigner_StartGameOpensOfflineGame()
        {
            // StartAuxApp is called directly, not through Designer.Start, so the start folder is
            // set by hand. DESIGN must show a new designer, and OFFLINE hides it and opens the
            // offline game.
            VRUN_Core.currentDir = NewStartFolder();
            var before = Designer.Form;
            Run(() => Program.StartAuxApp(new[] { "DESIGN" }));
            Assert.NotSame(before, Designer.Form);
            Assert.True(Designer.Form.Visible);

            Run(() => Program.StartAuxApp(new[] { "OFFLINE" }));
            var game = Application.OpenForms.OfType<VRUN_RunForm>().Last();
            Assert.False(Designer.Form.Visible);
            Assert.Equal("http://localhost:50731/index.html?offline", game.browser.Address);
            Run(game.Hide);
        }
    }
}
