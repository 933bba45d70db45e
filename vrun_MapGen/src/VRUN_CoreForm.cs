/*
 * Main editor window: it embeds the level grid, the test view and the tile selector as child forms
 * and publishes itself and them through VRUN_Core. Most settings controls write straight into
 * VRUN_Core.currentRoom and then redraw the grid or its walls. Room templates are XML files in the
 * rooms folder; AssembleLayers runs before each save and DisassembleLayers after each load. A test
 * writes a level text file under the write path, either for the current room or for a generated
 * map, and swaps the grid for the test view until Stop returns to edit mode. Server paths live in
 * three text files in VRUN_Core.currentDir, and a 15-second timer moves any folder found at the
 * auto-resources path into the write path's resources folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace VRUN
{
    public partial class VRUN_CoreForm : Form
    {
        /// <summary>
        /// user32 values used to grey out the Close item of the window's system menu: SC_CLOSE
        /// names that item and MF_DISABLED is the state given to it.
        /// </summary>
        private const int MF_BYCOMMAND = 0x00000000;
        private const int MF_DISABLED = 0x00000002;
        private const int SC_CLOSE = 0x0000F060;
        [DllImport("user32")] private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);
        [DllImport("user32")] private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// Each of these plain-text files in VRUN_Core.currentDir holds one setting: the write path
        /// here, then the read path and the auto-resources folder. SaveWebServerConfig rewrites all
        /// three and LoadWebServerConfig reads them back.
        /// </summary>
        string writepath
        {
            get
            {
                return VRUN_Core.currentDir + "\\WRITEPATH.txt";
            }
        }

        string readpath
        {
            get
            {
                return VRUN_Core.currentDir + "\\READPATH.txt";
            }
        }

        string respath
        {
            get
            {
                return VRUN_Core.currentDir + "\\RESPATH.txt";
            }
        }

        /// <summary>
        /// A blank box or the %OFFLINE% marker falls back to the local server on port 50731, the
        /// port RunLocalServerIfNeeded starts VRUN_Server on. Any other text is returned unchanged.
        /// </summary>
        internal string WebServerReadPath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(tbWebServerReadPath.Text) || tbWebServerReadPath.Text == "%OFFLINE%") return "http://localhost:50731"; else return tbWebServerReadPath.Text;
            }
        }
        /// <summary>
        /// This uses the same fallback as the read path, but points to the vrun folder under
        /// VRUN_Core.currentDir. Test levels and the resources folder are written below whatever
        /// path this returns.
        /// </summary>
        internal string WebServerWritePath
        {
            get
            {
                if (string.IsNullOrWhiteSpace(tbWebServerWritePath.Text) || tbWebServerWritePath.Text == "%OFFLINE%") return VRUN_Core.currentDir + "\\vrun"; else return tbWebServerWritePath.Text;
            }
        }

        /// <summary>
        /// nmPower has a minimum of 1, the default maximum of 100 and no decimal places, so this
        /// gives whole-number text such as "3".
        /// </summary>
        public string Power
        {
            get
            {
                return Convert.ToString(nmPower.Value);
            }
        }

        Timer resWatch;
        private System.Windows.Forms.Panel pnLevelGridFormAnchor;

        public VRUN_CoreForm()
        {
            InitializeComponent();
            Text = Text + " " + VRUN_Core.version;
            VRUN_Core.coreForm = this;
            // A child form needs TopLevel = false before it can be added to Controls. Each child
            // is then placed over a hidden anchor panel, so the designer layout decides where it
            // appears.
            VRUN_Core.lgForm = new VRUN_LevelGridForm { TopLevel = false };
            Controls.Add(VRUN_Core.lgForm);
            VRUN_Core.lgForm.Location = pnLevelGridFormAnchor.Location;
            
            pnLevelGridFormAnchor.Visible = false;
            VRUN_Core.lgForm.Show();

            VRUN_Core.tForm = new VRUN_TestForm { TopLevel = false };
            Controls.Add(VRUN_Core.tForm);
            // The test form covers exactly the grid's area and starts hidden. showTestMode and
            // showEditMode swap the two in place.
            VRUN_Core.tForm.Location = VRUN_Core.lgForm.Location;
            VRUN_Core.tForm.Size = VRUN_Core.lgForm.Size;
            VRUN_Core.tForm.Show();

            VRUN_Core.tForm.Visible = false;

            VRUN_Core.tsForm = new VRUN_TilesSelectorForm { TopLevel = false };
            Controls.Add(VRUN_Core.tsForm);
            VRUN_Core.tsForm.Location = pnTileSelectorAnchor.Location;
            VRUN_Core.tsForm.Size = pnTileSelectorAnchor.Size;
            pnTileSelectorAnchor.Visible = false;
            VRUN_Core.tsForm.Show();

            // Both test panels share one spot, so toggling their Visible flags swaps the start
            // buttons for the stop and restart buttons.
            pnEndTest.Location = pnStartTest.Location;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The Close item of the system menu is greyed out here and again on every resize.
            var hSysMenu = GetSystemMenu(Handle, false);
            EnableMenuItem(hSysMenu, SC_CLOSE, MF_DISABLED);

            LoadWebServerConfig();

            // Setting each index fires its SelectedIndexChanged handler, which writes the default
            // into VRUN_Core.currentRoom and redraws, so currentRoom must already exist here. As a
            // result the room type becomes ROOM and the display layer BASE.
            cbLeftDoorSignature.SelectedIndex = 0;
            cbRightDoorSignature.SelectedIndex = 0;
            cbTopDoorSignature.SelectedIndex = 0;
            cbBottomDoorSignature.SelectedIndex = 0;
            cbLayerLevel.SelectedIndex = 0;
            cbRoomType.SelectedIndex = 0;

            RefreshRoomListbox();
            // One check runs at once, and the timer repeats it every 15000 ms.
            ResWatch_Tick(null, null);
            resWatch = new Timer();
            resWatch.Interval = 15000;
            resWatch.Tick += ResWatch_Tick;
            resWatch.Start();
        }

        private void ResWatch_Tick(object sender, EventArgs e)
        {
            // This does nothing while the box is empty or names a missing folder. Otherwise the
            // resources folder under the write path is deleted with its contents and recreated
            // empty, and the watched folder is moved into it. The source folder is then gone, so
            // later ticks skip until it appears again; the beep marks each move.
            if (tbAutoResourcesPath.Text != "")
                if (Directory.Exists(tbAutoResourcesPath.Text))
                {
                    var path = VRUN_Core.coreForm.WebServerWritePath + "\\resources";
                    if (Directory.Exists(path)) Directory.Delete(path, true);
                    Directory.CreateDirectory(path);
                    Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(tbAutoResourcesPath.Text, path);
                    Console.Beep();
                }
        }

        public void LoadWebServerConfig()
        {
            // When either path file is missing, both are removed and rewritten with %OFFLINE%, so
            // the reads below always find a file. Example: if only READPATH.txt exists, it is
            // deleted and both boxes end up as %OFFLINE%. SaveWebServerConfig also writes
            // RESPATH.txt from the resources box, which may still be empty.
            if (!File.Exists(writepath) || !File.Exists(readpath))
            {
                if (File.Exists(writepath)) File.Delete(writepath);
                if (File.Exists(readpath)) File.Delete(readpath);
                tbWebServerReadPath.Text = "%OFFLINE%";
                tbWebServerWritePath.Text = "%OFFLINE%";
                SaveWebServerConfig();
            }
            tbWebServerReadPath.Text = File.ReadAllText(readpath);
            tbWebServerWritePath.Text = File.ReadAllText(writepath);
            if (File.Exists(respath)) tbAutoResourcesPath.Text = File.ReadAllText(respath);
            // This runs after the read path box holds its final text, because the server check
            // tests that text.
            RunLocalServerIfNeeded();
        }

        public void SaveWebServerConfig()
        {
            if (File.Exists(writepath)) File.Delete(writepath);
            if (File.Exists(readpath)) File.Delete(readpath);
            if (File.Exists(respath)) File.Delete(respath);
            File.WriteAllText(readpath, tbWebServerReadPath.Text);
            File.WriteAllText(writepath, tbWebServerWritePath.Text);
            File.WriteAllText(respath, tbAutoResourcesPath.Text);
        }

        private void cbLeftDoorSignature_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 means nothing is selected, so there is no item to store. Otherwise the item
            // text, such as "1:3", becomes the room's left signature and only the walls are
            // redrawn. Left and right offer 5:4 and 10:3, while top and bottom offer 6:4 and 12:3.
            if (cbLeftDoorSignature.SelectedIndex == -1) return;
            VRUN_Core.currentRoom.SignatureLeft = cbLeftDoorSignature.SelectedItem.ToString();
            VRUN_Core.lgForm.RedrawWalls();
        }

        private void cbTopDoorSignature_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbTopDoorSignature.SelectedIndex == -1) return;
            VRUN_Core.currentRoom.SignatureTop = cbTopDoorSignature.SelectedItem.ToString();
            VRUN_Core.lgForm.RedrawWalls();
        }

        private void cbRightDoorSignature_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbRightDoorSignature.SelectedIndex == -1) return;
            VRUN_Core.currentRoom.SignatureRight = cbRightDoorSignature.SelectedItem.ToString();
            VRUN_Core.lgForm.RedrawWalls();
        }

        private void cbBottomDoorSignature_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbBottomDoorSignature.SelectedIndex == -1) return;
            VRUN_Core.currentRoom.SignatureBottom = cbBottomDoorSignature.SelectedItem.ToString();
            VRUN_Core.lgForm.RedrawWalls();
        }

        private void cbLayerLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value is BASE or a digit from 1 to 9 and is kept as a string. btnTestCurrentRoom
            // parses it, so BASE cannot be tested.
            if (cbLayerLevel.SelectedIndex == -1) return;
            VRUN_Core.currentRoomDisplayLayer = cbLayerLevel.SelectedItem.ToString();
            VRUN_Core.lgForm.RedrawGrid();
        }

        private void cbLockedChallengesRoom_CheckedChanged(object sender, EventArgs e)
        {
            VRUN_Core.currentRoom.isChallengeRoom = cbLockedChallengesRoom.Checked;
            VRUN_Core.lgForm.RedrawGrid();
        }

        private void tbLevelName_TextChanged(object sender, EventArgs e)
        {
            VRUN_Core.currentRoom.roomName = tbLevelName.Text;
        }

        private void RefreshRooms_Click(object sender, EventArgs e)
        {
            RefreshRoomListbox();
        }

        public void RefreshRoomListbox()
        {
            // Each file in the rooms folder becomes one entry, named through
            // VRUN_Core.getRoomNameFromFilename. The list is rebuilt from scratch every time.
            string[] files = Directory.GetFiles(VRUN_Core.currentDir + "\\rooms\\");
            lbRoomTemplates.Items.Clear();
            foreach (var f in files) lbRoomTemplates.Items.Add(VRUN_Core.getRoomNameFromFilename(f));
        }

        /// <summary>
        /// Writes VRUN_Core.currentRoom as XML and returns true if no file existed for its author
        /// and name, or false if one was replaced. Both fields must be non-null, because
        /// CleanFileName calls Replace on them; both callers check this first.
        /// </summary>
        private bool Save()
        {
            bool wasNew = true;
            // Characters that are invalid in file names are stripped and the cleaned text is
            // pushed back into the boxes. Example: author "dev" and name "Cave:1" give the key
            // "dev_Cave1".
            VRUN_Core.currentRoom.roomName = CleanFileName(VRUN_Core.currentRoom.roomName);
            VRUN_Core.currentRoom.roomAuthor = CleanFileName(VRUN_Core.currentRoom.roomAuthor);
            tbLevelName.Text = VRUN_Core.currentRoom.roomName;
            tbAuthorName.Text = VRUN_Core.currentRoom.roomAuthor;
            var filename = VRUN_Core.getFilenameFromRoomName(VRUN_Core.currentRoom.roomAuthor + "_" + VRUN_Core.currentRoom.roomName);
            // The old file is deleted so that OpenOrCreate below starts from an empty file rather
            // than writing over longer old content.
            if (File.Exists(filename))
            {
                wasNew = false;
                File.Delete(filename);
            }
            // Layers are assembled before serializing; btnLoadRoom_Click disassembles them after
            // reading, so the two calls stay paired.
            VRUN_Core.currentRoom.AssembleLayers();

            XmlSerializer serializer = new XmlSerializer(typeof(RoomTemplate));
            FileStream fs = File.Open(filename, FileMode.OpenOrCreate);
            serializer.Serialize(fs, VRUN_Core.currentRoom);
            fs.Close();

            return wasNew;
        }

        private void btnSaveRoom_Click(object sender, EventArgs e)
        {
            // The index is read before RefreshRoomListbox clears the list.
            int selectedIndex = lbRoomTemplates.SelectedIndex;
            if (string.IsNullOrWhiteSpace(VRUN_Core.currentRoom.roomName) || string.IsNullOrWhiteSpace(VRUN_Core.currentRoom.roomAuthor))
            {
                MessageBox.Show("Error saving, Author name and Level name cannot be empty.");
            }
            else 
            {
                var wasNew = Save();
                RefreshRoomListbox();
                // A replaced room keeps its old index. A new room is found by its author_name
                // entry text, and if no entry matches, none is selected.
                if (!wasNew) lbRoomTemplates.SelectedIndex = selectedIndex;
                else
                {
                    var entry = VRUN_Core.currentRoom.roomAuthor + "_" + VRUN_Core.currentRoom.roomName;
                    for (int i = 0; i < lbRoomTemplates.Items.Count; i++)
                    {
                        if (lbRoomTemplates.Items[i].ToString() == entry)
                        {
                            lbRoomTemplates.SelectedIndex = i;
                            break;
                        }
                    }
                }

            }

        }

        private static string CleanFileName(string fileName)
        {
            // Aggregate removes each invalid character in turn from the running result, so "a/b?c"
            // becomes "abc".
            return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }

        private void btnLoadRoom_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection. If the file cannot be opened or parsed, any
            // open stream is closed, a message is shown and the current room is left untouched.
            if (lbRoomTemplates.SelectedIndex == -1) return;
            FileStream fs = null;
            XmlSerializer serializer = new XmlSerializer(typeof(RoomTemplate));
            RoomTemplate template;
            try
            {
                fs = File.OpenRead(VRUN_Core.getFilenameFromRoomName(lbRoomTemplates.SelectedItem.ToString()));
                template = (RoomTemplate)serializer.Deserialize(fs);
                fs.Close();
            }
            catch
            {
                fs?.Close();
                MessageBox.Show(string.Format("The Room Template {0} could not be loaded", lbRoomTemplates.SelectedItem));
                return;
            }
            // currentRoom is replaced before the controls are set, because their change handlers
            // write into whichever room is current.
            VRUN_Core.currentRoom = template;
            VRUN_Core.currentRoom.DisassembleLayers();
            cbLeftDoorSignature.SelectString(VRUN_Core.currentRoom.SignatureLeft);
            cbRightDoorSignature.SelectString(VRUN_Core.currentRoom.SignatureRight);
            cbTopDoorSignature.SelectString(VRUN_Core.currentRoom.SignatureTop);
            cbBottomDoorSignature.SelectString(VRUN_Core.currentRoom.SignatureBottom);
            cbLockedChallengesRoom.Checked = VRUN_Core.currentRoom.isChallengeRoom;
            cbLayerLevel.SelectedIndex = 0;

            var entry = lbRoomTemplates.SelectedItem.ToString();
            // When the file has no stored author, it is taken from the entry text before the first
            // underscore, so "dev_Cave1" gives "dev".
            if (VRUN_Core.currentRoom.roomAuthor == null && entry.Contains("_"))
            {
                var parts = entry.Split('_');
                VRUN_Core.currentRoom.roomAuthor = parts[0];
            }

            // These assignments fire the TextChanged handlers, which copy the box texts back into
            // the room.
            tbAuthorName.Text = VRUN_Core.currentRoom.roomAuthor;
            tbLevelName.Text = VRUN_Core.currentRoom.roomName;
            VRUN_Core.lgForm.RedrawGrid();
        }

        private void btnDeleteRoom_Click(object sender, EventArgs e)
        {
            if (lbRoomTemplates.SelectedIndex == -1) return;
            // Only the file is removed; the room in the editor stays loaded and can be saved
            // again.
            var file = VRUN_Core.getFilenameFromRoomName(lbRoomTemplates.SelectedItem.ToString());
            if (File.Exists(file)) File.Delete(file);
            RefreshRoomListbox();
        }

        private void btnNewRoom_Click(object sender, EventArgs e)
        {
            // The controls are reset while the previous room is still current, so their handlers
            // write into that room before it is replaced. The author box is kept and copied into
            // the new room.
            lbRoomTemplates.ClearSelected();
            cbLeftDoorSignature.SelectedIndex = 0;
            cbRightDoorSignature.SelectedIndex = 0;
            cbTopDoorSignature.SelectedIndex = 0;
            cbBottomDoorSignature.SelectedIndex = 0;
            cbLayerLevel.SelectedIndex = 0;
            tbLevelName.Text = "";
            VRUN_Core.currentRoom = new RoomTemplate();
            VRUN_Core.currentRoomDisplayLayer = "BASE";
            VRUN_Core.currentRoom.roomAuthor= tbAuthorName.Text;
            VRUN_Core.lgForm.RedrawGrid();
        }

        private void btnRestartTestGame_Click(object sender, EventArgs e)
        {
            // The debug flag is recovered from the last loaded URL. The current-room test starts
            // with true and the random map with false, so a restart repeats the same kind of test.
            VRUN_Core.tForm.RestartGame(VRUN_Core.tForm.lastUrl.Contains("debug"));
        }



        public void RunLocalServerIfNeeded()
        {
            // The null check keeps it to one server instance per process. The test is the one
            // WebServerReadPath makes for the local server.
            if (string.IsNullOrWhiteSpace(tbWebServerReadPath.Text) || tbWebServerReadPath.Text == "%OFFLINE%")
                if (VRUN_Server.singleVrunServer == null)
                    VRUN_Server.singleVrunServer = new VRUN_Server(50731);
        }

        private void btnTestCurrentRoom_Click(object sender, EventArgs e)
        {
            VRUN_Core.randLayerLevelTranslatorDico = new Dictionary<int, int>();
            int level;
            // The display layer must be numeric, such as "4", because the room is built for that
            // level.
            if (!int.TryParse(VRUN_Core.currentRoomDisplayLayer,out level))
            {
                MessageBox.Show("You need to select a level layer");
                return;
            }
            var grid = VRUN_Core.currentRoom.layers["BASE"].roomGrid;
            bool ok = false;
            // The BASE grid is scanned over 16 by 14 cells for the value 15, which the message
            // calls the starting point. The break ends only the inner loop, but once ok is true
            // the outer loop cannot reset it.
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 14; j++)
                {
                    if (grid[i, j] == 15)
                    {
                        ok = true;
                        break;
                    }
                }
            }
            if (!ok)
            {
                MessageBox.Show("No starting point [S] was found on the BASE layer");
                return;
            }
            RoomPrototype prototype = new RoomPrototype(VRUN_Core.currentRoom, level.ToString()); 
            RoomContainer room = new RoomContainer(prototype);
            // The single room is exported to the same testlevel.txt that GenerateMap writes, and
            // the test view then restarts with the debug flag set.
            if (File.Exists(WebServerWritePath + "/testlevel.txt")) File.Delete(WebServerWritePath + "/testlevel.txt");
            File.WriteAllText(WebServerWritePath + "/testlevel.txt", room.ExportText());

            showTestMode();
            VRUN_Core.tForm.RestartGame(true);

        }

        public void showEditMode()
        {
            pnAllRoomTemplates.Enabled = true;
            pnRoomSettings.Enabled = true;
            VRUN_Core.tsForm.Enabled = true;
            btnEditWebServerConfig.Enabled = true;
            btnLaunchGame.Enabled = true;
            pnStartTest.Visible = true;
            pnEndTest.Visible = false;
            VRUN_Core.lgForm.Show();
            VRUN_Core.tForm.Hide();
            btnExit.Enabled = true;
        }

        /// <summary>
        /// This mirrors showEditMode with opposite states: editing, config, game launch and exit
        /// are all disabled, and the test view replaces the grid.
        /// </summary>
        public void showTestMode()
        {
            pnAllRoomTemplates.Enabled = false;
            pnRoomSettings.Enabled = false;
            VRUN_Core.tsForm.Enabled = false;
            btnEditWebServerConfig.Enabled = false;
            btnLaunchGame.Enabled = false;
            pnStartTest.Visible = false;
            pnEndTest.Visible = true;
            VRUN_Core.lgForm.Hide();
            VRUN_Core.tForm.Show();
            btnExit.Enabled = false;
        }
        private void pnRoomSettings_Paint(object sender, PaintEventArgs e)
        {

        }

        private void cbRoomType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbRoomType.SelectedIndex == -1) return;
            VRUN_Core.currentRoom.roomType = cbRoomType.SelectedItem.ToString();
        }

        private void btnGenerateMap_Click(object sender, EventArgs e)
        {
            // The server is started if the read path is offline, and the templates are reloaded
            // once for every attempt below.
            RunLocalServerIfNeeded();
            VRUN_Core.randLayerLevelTranslatorDico = new Dictionary<int, int>();
            GlobalGenerator.reloadAllTemplates();
            bool generated = false;
            // There is no attempt limit. A failed generation clears the generator's temporary data
            // and tries again, so this goes on only after one map succeeds. A write that fails
            // would fail again: its message is shown and the test is not started.
            do
            {
                try
                {
                    GenerateMap(null, true);
                    generated = true;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    GlobalGenerator.ClearTempData();
                    MessageBox.Show(ex.Message);
                    return;
                }
                catch (Exception)
                {
                    GlobalGenerator.ClearTempData();
                }
            } while (!generated);

            showTestMode();
            VRUN_Core.tForm.RestartGame(false);
        }

        public string fetchOneRandomMap()
        {
            // This uses the same retry loop as btnGenerateMap_Click, except that nothing is
            // written and every exception is retried. It returns only once a map text is produced.
            VRUN_Core.randLayerLevelTranslatorDico = new Dictionary<int, int>();
            GlobalGenerator.reloadAllTemplates();
            string map = null;
            do
            {
                try
                {
                    map = GenerateMap(null, false);
                }
                catch (Exception)
                {
                    GlobalGenerator.ClearTempData();
                }
            } while (map == null);
            return map;
        }

        /// <summary>
        /// Builds one random map, post-processes it and returns its text. When writeOnDisk is set,
        /// it also writes the text to filename, which defaults to testlevel.txt under the write
        /// path. A failed validation throws, and the callers clear temporary data and retry.
        /// </summary>
        public string GenerateMap(string filename, bool writeOnDisk = true)
        {
            if (filename == null) filename = WebServerWritePath + "/testlevel.txt";
            RandomizeLevelDico();
            GlobalGenerator.Generate(7, -1);
            var rooms = GlobalGenerator.PatchRooms();
            // Every pass, and validation too, starts at index 1, so the first room from PatchRooms
            // is not changed but is still exported. The passes run in full one after another:
            // bosses, player removal, level transitions, shops, then the final-room lock.
            for (var i = 1; i < rooms.Count(); i++)
            {
                if (rooms[i].BossRoom)
                    rooms[i].SetBoss();
            }

            for (var i = 1; i < rooms.Count(); i++)
                rooms[i].RemovePlayer();

            for (var i = 1; i < rooms.Count(); i++)
                rooms[i].SetLevelTransitions();

            for (var i = 1; i < rooms.Count(); i++)
                rooms[i].SetShops();

            for (var i = 1; i < rooms.Count(); i++)
                rooms[i].LockFinalRoom();

            // A single room failing Validate rejects the whole map.
            for (var i = 1; i < rooms.Count(); i++)
                if (!rooms[i].Validate())
                {
                    throw new Exception("Map didn't respect door signatures");
                }

            var mergedText = string.Join("\n", rooms.Select(it => it.ExportText()));
            if (writeOnDisk)
            {
                if (File.Exists(filename)) File.Delete(filename);
                File.WriteAllText(filename, mergedText);
            }
            // Temporary data is cleared here only on success; on failure the callers clear it.
            GlobalGenerator.ClearTempData();
            return mergedText;
        }

        /// <summary>
        /// Each design layer from 1 to 7 maps to one value picked at random from its own list. The
        /// seven lists share no value and together hold every number from 1 to 20, so two layers
        /// never get the same value. Example: for layer 2, RND.Next(3) returning 1 picks 9, while
        /// layers 1 and 7 always map to 1 and 19.
        /// </summary>
        public void RandomizeLevelDico()
        {
            VRUN_Core.randLayerLevelTranslatorDico = new Dictionary<int, int>();
            var poss1 = new[] { 1 };
            VRUN_Core.randLayerLevelTranslatorDico[1] = poss1[VRUN_Core.RND.Next(poss1.Length)];
            var poss2 = new[] { 2, 9, 12 };
            VRUN_Core.randLayerLevelTranslatorDico[2] = poss2[VRUN_Core.RND.Next(poss2.Length)];
            var poss3 = new[] { 3, 7, 13 };
            VRUN_Core.randLayerLevelTranslatorDico[3] = poss3[VRUN_Core.RND.Next(poss3.Length)];
            var poss4 = new[] { 4, 10, 15};
            VRUN_Core.randLayerLevelTranslatorDico[4] = poss4[VRUN_Core.RND.Next(poss4.Length)];
            var poss5 = new[] { 5, 8, 14, 17 };
            VRUN_Core.randLayerLevelTranslatorDico[5] = poss5[VRUN_Core.RND.Next(poss5.Length)];
            var poss6 = new[] { 6, 11, 16, 18, 20 };
            VRUN_Core.randLayerLevelTranslatorDico[6] = poss6[VRUN_Core.RND.Next(poss6.Length)];
            var poss7 = new[] { 19 };
            VRUN_Core.randLayerLevelTranslatorDico[7] = poss7[VRUN_Core.RND.Next(poss7.Length)];
        }

        private void tbWebServerWritePath_Leave(object sender, EventArgs e)
        {
            // Leaving any of the three path boxes rewrites all three files.
            SaveWebServerConfig();
        }

        private void tbWebServerReadPath_Leave(object sender, EventArgs e)
        {
            SaveWebServerConfig();
        }
        VRUN_RunForm run = null;
        private void btnLaunchGame_Click(object sender, EventArgs e)
        {
            // This window is hidden rather than closed, and Offline is set before the run form is
            // created.
            Hide();
            VRUN_RunForm.Offline = true;
            run = new VRUN_RunForm();
            run.Show();
        }

        private void btnStopGameFrame_Click(object sender, EventArgs e)
        {
            showEditMode();
            VRUN_Core.tForm.browser.Load("about:blank");
            VRUN_Core.tForm.browser.Visible = false;
        }

        private void btnRoomAction_MouseClick(object sender, MouseEventArgs e)
        {
            var control = sender as Control;
            // The menu point is in this form's client coordinates: button position plus click
            // offset plus panel position. Example: a button at (247, 11), a click at (5, 5) and a
            // panel at (802, 391) give (1054, 407).
            var menuLocation = new Point(control.Location.X + e.Location.X + pnRoomSettings.Location.X, control.Location.Y + e.Location.Y + pnRoomSettings.Location.Y);
            var menu = new ContextMenuStrip();
            menu.Items.Add("Wipe all layers (except BASE)", null, (ob, ev) => WipeLayers());
            menu.Show(this, menuLocation);
        }

        public void WipeLayers()
        {
            // Keys are collected first so the layer collection is not changed while its keys are
            // enumerated. The BASE test ignores case and surrounding spaces, and every other layer
            // is replaced with a new RoomLayer rather than removed.
            var toWipe = new List<string>();
            foreach (var key in VRUN_Core.currentRoom.layers.Keys)
            {
                if (key.ToUpper().Trim() != "BASE") toWipe.Add(key);
            }
            foreach (var key in toWipe) VRUN_Core.currentRoom.layers[key] = new RoomLayer();
            cbLayerLevel.SelectedIndex = 0;
            VRUN_Core.currentRoomDisplayLayer = "BASE";
            VRUN_Core.lgForm.RedrawGrid();
        }

        private void btnRoomAction_Click(object sender, EventArgs e)
        {

        }

        private void lbRoomTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // btnLoadRoom_Click resets the layer to BASE, so the index is saved first and restored
            // afterwards. With layer 3 shown, the next room also opens on layer 3.
            int layer = cbLayerLevel.SelectedIndex;
            if (cbLoad.Checked)
            {
                // With cbSave checked, the room being left is saved before the new one loads, when
                // it has the author and level name that the Save button asks for.
                if (cbSave.Checked && !string.IsNullOrWhiteSpace(VRUN_Core.currentRoom.roomName) && !string.IsNullOrWhiteSpace(VRUN_Core.currentRoom.roomAuthor)) Save();
                btnLoadRoom_Click(sender, e);
                cbLayerLevel.SelectedIndex = layer;
            }
        }

        private void pnGameTest_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pnGenerator_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pnTileSelectorAnchor_Paint(object sender, PaintEventArgs e)
        {

        }

        private void cbLoad_CheckedChanged(object sender, EventArgs e)
        {
            // cbSave is usable only while cbLoad is checked, and unchecking cbLoad also unchecks
            // cbSave, so saving on selection never happens without loading on selection.
            if (!cbLoad.Checked)
            {
                cbSave.Checked = false;
                cbSave.Enabled = false;
            }
            if (cbLoad.Checked) cbSave.Enabled = true;
        }

        private void cbSave_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void tbAuthorName_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke updates the room, so a save uses whatever the box holds at that
            // moment.
            VRUN_Core.currentRoom.roomAuthor = tbAuthorName.Text;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            string[] files = Directory.GetFiles(VRUN_Core.coreForm.WebServerWritePath + "\\maps\\");
            foreach (var f in files) File.Delete(f);
            GlobalGenerator.reloadAllTemplates();
            while (true)
            {
                try
                {
                    GenerateMap(WebServerWritePath + "\\maps\\" + VRUN_Core.GetRandomKey() + ".txt", true);
                    break;
                }
                catch (Exception)
                {
                    GlobalGenerator.ClearTempData();
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Killing the process ends the embedded forms, the timer and any local server at once.
            Process.GetCurrentProcess().Kill();
        }

        private void VRUN_CoreForm_Resize(object sender, EventArgs e)
        {
            var hSysMenu = GetSystemMenu(Handle, false);
            EnableMenuItem(hSysMenu, SC_CLOSE, MF_DISABLED);
        }

        private void btnEditWebServerConfig_Click(object sender, EventArgs e)
        {
            // The button's own text holds its state: Edit unlocks the three path boxes and
            // relabels the button Save, and Save locks them again. The files are written by the
            // boxes' Leave handlers, not by this button.
            if (btnEditWebServerConfig.Text == "Edit")
            {
                tbWebServerReadPath.Enabled = true;
                tbWebServerWritePath.Enabled = true;
                tbAutoResourcesPath.Enabled = true;
                btnEditWebServerConfig.Text = "Save";
            }
            else
            {
                btnEditWebServerConfig.Text = "Edit";
                tbWebServerReadPath.Enabled = false;
                tbWebServerWritePath.Enabled = false;
                tbAutoResourcesPath.Enabled = false;
            }
        }

        private void tbAutoResourcesPath_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbWebServerReadPath_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbWebServerWritePath_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbAutoResourcesPath_Leave(object sender, EventArgs e)
        {
            SaveWebServerConfig();
        }

        private void VRUN_CoreForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close request ends the whole process, the same way Exit does.
            Process.GetCurrentProcess().Kill();
        }

        private void btnGuide_Click(object sender, EventArgs e)
        {
            // The file name is relative, so it is resolved against the current working directory.
            Process.Start("guide.pdf");
        }
    }
}
