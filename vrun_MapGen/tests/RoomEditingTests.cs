/*
 * Drives the designer on its UI thread as a user would and checks the room held in
 * VRUN_Core.currentRoom. It covers painting and clearing by press, drag and release, the
 * start-point rule, door signatures and challenge doors, names, saving, loading, deleting and
 * wiping layers. Press sends a real Windows button-down message through WndProc, while entering
 * and releasing raise the protected event methods directly. Each Start without a folder uses a new
 * start folder, so files saved by one test do not reach another.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static VRUN.Tests.Designer;

namespace VRUN.Tests
{
    public class RoomEditingTests
    {
        /// <summary>A press as the system sends it, so the box takes the mouse capture first, as it does for a user.</summary>
        static void Press(int x, int y, MouseButtons button)
        {
            // 0x201 and 0x204 are the Windows left and right button-down messages, and wParam 1 or
            // 2 marks that button as held. WndProc then lets the box take the capture as it would
            // for a real press, which a raised OnMouseDown would skip.
            var press = Message.Create(Cell(x, y).Handle, button == MouseButtons.Left ? 0x201 : 0x204, (IntPtr)(button == MouseButtons.Left ? 1 : 2), IntPtr.Zero);
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Cell(x, y), new object[] { press });
        }
        static void Enter(int x, int y) => Raise(Cell(x, y), "OnMouseEnter");
        static void Release(int x, int y, MouseButtons button) => Raise(Cell(x, y), "OnMouseUp", new MouseEventArgs(button, 1, 0, 0, 0));
        /// <summary>
        /// Finds the selector box by the tile value in its Tag and clicks it.
        /// </summary>
        static void PickTile(byte tile) => Raise(VRUN_Core.tsForm.Controls.Cast<PictureBox>().Single(pb => (byte)pb.Tag == tile), "OnClick");
        /// <summary>
        /// Grids are indexed [x, y], and an empty cell is null.
        /// </summary>
        static byte?[,] Layer(string name) => VRUN_Core.currentRoom.layers[name].roomGrid;

        [Fact]
        public void Designer_StartsWithWallsTilesRoomListAndVersion()
        {
            var form = Start();
            // Outer cell 0,0 starts as a wall (tile 1) and inner cell 5,5 empty. The selector
            // holds one box per tile, 23 in all.
            Assert.EndsWith(" " + VRUN_Core.version, form.Text);
            Assert.Same(VRUN_Core.tileDico[1], Cell(0, 0).Image);
            Assert.Null(Cell(5, 5).Image);
            Assert.Equal(23, VRUN_Core.tsForm.Controls.Count);
            Assert.Equal(new[] { "vrun_crossroads" }, form.lbRoomTemplates.Items.Cast<string>());
            // The resize handler greys the Close item again, through the user32 stand-in.
            Run(() => form.Width += 10);
        }

        [Fact]
        public void TileSelector_PicksTile_GridPaintsAndClearsByClickAndDrag()
        {
            var form = Start();
            Run(() => PickTile(1));
            Assert.Equal((byte)1, VRUN_Core.CurrentTile);
            Assert.Same(VRUN_Core.tileDico[1], form.pbTileDescription.Image);
            Assert.Equal("Tile 1: Wall", form.lbTileDescription.Text);

            // The pressed box lets the capture go, or no other box would see the pointer enter.
            Assert.False(Run(() => { Press(3, 3, MouseButtons.Left); return Cell(3, 3).Capture; }));
            // With the button down, entering 4,3 and 5,3 paints them. The release at 5,3 ends the
            // stroke, so entering 6,3 afterwards leaves it empty.
            Run(() => { Enter(4, 3); Enter(5, 3); Release(5, 3, MouseButtons.Left); Enter(6, 3); });
            Assert.Equal(new byte?[] { 1, 1, 1, null }, new[] { Layer("BASE")[3, 3], Layer("BASE")[4, 3], Layer("BASE")[5, 3], Layer("BASE")[6, 3] });
            Assert.Same(VRUN_Core.tileDico[1], Cell(4, 3).Image);

            // The right button clears instead: pressing at 4,3 and dragging to 5,3 empties both,
            // while 3,3 keeps its wall.
            Run(() => { Press(4, 3, MouseButtons.Right); Enter(5, 3); Release(5, 3, MouseButtons.Right); });
            Assert.Equal(new byte?[] { 1, null, null }, new[] { Layer("BASE")[3, 3], Layer("BASE")[4, 3], Layer("BASE")[5, 3] });
            Assert.Null(Cell(4, 3).Image);
        }

        [Fact]
        public void StartPoint_StaysUniqueAndOnBase_WhateverLayerIsShown()
        {
            Start();
            Select("cbLayerLevel", "2");
            // Two start points are placed while layer 2 is shown. Only the last one, at 7,8, must
            // remain, and only on BASE; the box at 5,5 is blanked.
            Run(() => { PickTile(15); Press(5, 5, MouseButtons.Left); Release(5, 5, MouseButtons.Left); Press(7, 8, MouseButtons.Left); Release(7, 8, MouseButtons.Left); });

            var starts = from x in Enumerable.Range(0, 16) from y in Enumerable.Range(0, 14) where Layer("BASE")[x, y] == 15 select (x, y);
            Assert.Equal(new[] { (7, 8) }, starts);
            Assert.Null(Layer("2")[7, 8]);
            Assert.Null(Cell(5, 5).Image);

            // Placed again on its own cell, it stays drawn.
            Run(() => { Press(7, 8, MouseButtons.Left); Release(7, 8, MouseButtons.Left); });
            Assert.Equal((byte)15, Layer("BASE")[7, 8]);
            Assert.Same(VRUN_Core.tileDico[15], Cell(7, 8).Image);
        }

        [Fact]
        public void DoorSignatures_RedrawWallsWithGap_ChallengeDoorsAndDimmedLayer()
        {
            Start();
            // Here "a:b" gives a door of b tiles starting at a. Left 5:4 turns BASE cells 0,5 to
            // 0,8 into doors (7) between walls at 0,4 and 0,9. Top 12:3 turns 12,0 to 14,0 into
            // doors.
            Select("cbLeftDoorSignature", "5:4");
            Select("cbTopDoorSignature", "12:3");
            Assert.Equal(new byte?[] { 1, 7, 7, 7, 7, 1 }, Enumerable.Range(4, 6).Select(y => Layer("BASE")[0, y]));
            Assert.Equal(new byte?[] { 1, 7, 7, 7, 1 }, Enumerable.Range(11, 5).Select(x => Layer("BASE")[x, 0]));
            Assert.Equal("5:4", VRUN_Core.currentRoom.SignatureLeft);

            // A locked challenge room turns its door tiles into 19, both in the grid and in the
            // cell's image.
            Run(() => Find<CheckBox>("cbLockedChallengesRoom").Checked = true);
            Assert.True(VRUN_Core.currentRoom.isChallengeRoom);
            Assert.Equal((byte)19, Layer("BASE")[0, 5]);
            Assert.Same(VRUN_Core.tileDico[19], Cell(0, 5).Image);

            Run(() => { VRUN_Core.currentRoom.layers["BASE"].roomGrid[3, 3] = 2; VRUN_Core.currentRoom.layers["3"] = new RoomLayer(); VRUN_Core.currentRoom.layers["3"].roomGrid[4, 4] = 5; });
            Select("cbLayerLevel", "3");
            Assert.Equal("3", VRUN_Core.currentRoomDisplayLayer);
            // While layer 3 is shown, a BASE tile is drawn as a dimmed copy (alpha below 255)
            // rather than the tileDico image. The shown layer's own tile uses its tileDico image.
            Assert.NotSame(VRUN_Core.tileDico[2], Cell(3, 3).Image);
            Assert.True(((System.Drawing.Bitmap)Cell(3, 3).Image).GetPixel(10, 10).A < 255);
            Assert.Same(VRUN_Core.tileDico[5], Cell(4, 4).Image);
        }

        [Fact]
        public void Names_GoIntoRoom_NewStartsFreshRoomKeepingAuthor()
        {
            Start();
            Type("tbAuthorName", "ann");
            Type("tbLevelName", "hall");
            Select("cbLeftDoorSignature", "1:3");
            Assert.Equal(("ann", "hall"), (VRUN_Core.currentRoom.roomAuthor, VRUN_Core.currentRoom.roomName));

            // New Room replaces the room with a fresh one, whose left signature is back to 0:0,
            // but keeps the typed author.
            Click("btnNewRoom");
            Assert.Equal(("ann", ""), (VRUN_Core.currentRoom.roomAuthor, VRUN_Core.currentRoom.roomName));
            Assert.Equal("0:0", VRUN_Core.currentRoom.SignatureLeft);
            Assert.Equal("", Find<TextBox>("tbLevelName").Text);
        }

        [Fact]
        public void Save_WritesRoomFile_ListsAndSelectsIt_AndOverwritesOnSaveAgain()
        {
            var form = Start();
            Type("tbAuthorName", "ann");
            // The file is named author_level with the slash dropped, and the level box then shows
            // the cleaned name. Saving again under that name rewrites the same file, so the list
            // holds just it and the shipped room.
            Type("tbLevelName", "big/hall");
            Click("btnSaveRoom");

            Assert.True(File.Exists(RoomFile("ann_bighall")));
            Assert.Equal("bighall", Find<TextBox>("tbLevelName").Text);
            Assert.Equal("ann_bighall", form.lbRoomTemplates.SelectedItem);

            Select("cbRightDoorSignature", "10:3");
            Click("btnSaveRoom");
            Assert.Equal(2, form.lbRoomTemplates.Items.Count);
            Assert.Contains("<SignatureRight>10:3</SignatureRight>", File.ReadAllText(RoomFile("ann_bighall")));
        }

        [Fact]
        public void Save_WithEmptyName_ShowsErrorAndWritesNothing()
        {
            Start();
            Type("tbAuthorName", "ann");
            // Each message box is closed and its text returned. The rooms folder must still hold
            // only the shipped file.
            var messages = Messages(() => Find<Button>("btnSaveRoom").PerformClick());
            Assert.Equal(new[] { "Error saving, Author name and Level name cannot be empty." }, messages);
            Assert.Single(Directory.GetFiles(Path.Combine(VRUN_Core.currentDir, "rooms")));
        }

        [Fact]
        public void Load_RestoresSignaturesChallengeNamesAndLayers()
        {
            var form = Start();
            Type("tbAuthorName", "ann");
            Type("tbLevelName", "vault");
            Select("cbBottomDoorSignature", "6:4");
            Run(() => Find<CheckBox>("cbLockedChallengesRoom").Checked = true);
            Select("cbLayerLevel", "4");
            Run(() => { PickTile(9); Press(2, 2, MouseButtons.Left); Release(2, 2, MouseButtons.Left); });
            // A new designer on the same folder must load back the names, the bottom signature,
            // its combo selection, the challenge flag and the tile on layer 4. 6:4 puts bottom
            // doors at x 6 to 9 on row 13, so 7,13 reads 19.
            Click("btnSaveRoom");

            Start(VRUN_Core.currentDir);
            Run(() => Designer.Form.lbRoomTemplates.SelectedItem = "ann_vault");
            Click("btnLoadRoom");

            Assert.Equal(("ann", "vault", "6:4", true), (VRUN_Core.currentRoom.roomAuthor, VRUN_Core.currentRoom.roomName, VRUN_Core.currentRoom.SignatureBottom, VRUN_Core.currentRoom.isChallengeRoom));
            Assert.Equal("6:4", Find<ComboBox>("cbBottomDoorSignature").SelectedItem);
            Assert.Equal("vault", Find<TextBox>("tbLevelName").Text);
            Assert.Equal((byte)9, Layer("4")[2, 2]);
            Assert.Equal((byte)19, Layer("BASE")[7, 13]);
        }

        [Fact]
        public void Selecting_WithAutoLoadAndAutoSave_SavesTheRoomLeftThenLoads()
        {
            var form = Start();
            // With auto load and auto save on, picking another room saves the one being left, here
            // ann_attic, before loading the pick.
            Run(() => { Find<CheckBox>("cbLoad").Checked = true; Find<CheckBox>("cbSave").Checked = true; });
            Type("tbAuthorName", "ann");
            Type("tbLevelName", "attic");

            Run(() => form.lbRoomTemplates.SelectedItem = "vrun_crossroads");

            Assert.True(File.Exists(RoomFile("ann_attic")));
            Assert.Equal(("vrun", "crossroads", "5:4"), (VRUN_Core.currentRoom.roomAuthor, VRUN_Core.currentRoom.roomName, VRUN_Core.currentRoom.SignatureLeft));
        }

        [Fact]
        public void Load_OfAFileThatIsNoRoom_ShowsMessageAndKeepsTheRoom()
        {
            var form = Start();
            File.WriteAllText(RoomFile("bob_broken"), "not a room");
            // RefreshRooms lists the file written after start. Loading it must show one message
            // and keep the same room object, name included.
            Click("RefreshRooms");
            Type("tbLevelName", "kept");
            var room = VRUN_Core.currentRoom;

            Run(() => form.lbRoomTemplates.SelectedItem = "bob_broken");
            var messages = Messages(() => Find<Button>("btnLoadRoom").PerformClick());

            Assert.Equal(new[] { "The Room Template bob_broken could not be loaded" }, messages);
            Assert.Same(room, VRUN_Core.currentRoom);
            Assert.Equal("kept", room.roomName);
        }

        [Fact]
        public void Delete_RemovesSelectedFile_RefreshListsTheFolder()
        {
            var form = Start();
            // The copy is not listed until RefreshRooms, and sorting keeps the check free of list
            // order.
            File.Copy(RoomFile("vrun_crossroads"), RoomFile("ann_copy"));
            Assert.Single(form.lbRoomTemplates.Items);
            Click("RefreshRooms");
            Assert.Equal(new[] { "ann_copy", "vrun_crossroads" }, form.lbRoomTemplates.Items.Cast<string>().OrderBy(n => n));

            Run(() => form.lbRoomTemplates.SelectedItem = "ann_copy");
            Click("btnDeleteRoom");
            Assert.False(File.Exists(RoomFile("ann_copy")));
            Assert.Equal(new[] { "vrun_crossroads" }, form.lbRoomTemplates.Items.Cast<string>());
        }

        [Fact]
        public void WipeLayers_EmptiesNumberedLayersAndShowsBase()
        {
            var form = Start();
            Select("cbLayerLevel", "2");
            Run(() => { PickTile(4); Press(6, 6, MouseButtons.Left); Release(6, 6, MouseButtons.Left); });
            // BASE is set directly, without painting, to show the wipe spares it.
            Run(() => VRUN_Core.currentRoom.layers["BASE"].roomGrid[2, 2] = 3);

            // WipeLayers empties the numbered layers only and puts both the shown layer and the
            // combo back on BASE.
            Run(form.WipeLayers);

            Assert.Null(Layer("2")[6, 6]);
            Assert.Equal((byte)3, Layer("BASE")[2, 2]);
            Assert.Equal("BASE", VRUN_Core.currentRoomDisplayLayer);
            Assert.Equal("BASE", Find<ComboBox>("cbLayerLevel").SelectedItem);
        }
    }
}
