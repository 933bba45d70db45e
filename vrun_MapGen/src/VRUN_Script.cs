/*
 * Holds a room's tiles as 16 by 14 grids of nullable bytes, and edits them on a borderless form of
 * 32-pixel picture boxes. RoomLayer keeps its grid in a 2-D array that XML skips, and copies it to
 * and from a list of one-dimensional arrays around saving and loading. Mouse presses and drags
 * over inner cells go to SetBlock, which writes into the current room's layer in shared VRUN_Core
 * state and redraws the matching box. While a layer other than "BASE" is shown, the base tiles are
 * drawn at half opacity beneath it. Each wall fills one edge with tile 1 and opens a door span
 * read from a "start:size" signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using vrun_MapGen;

namespace VRUN
{
    //ROOM :: BEGIN 
    [Serializable]
    public class RoomLayer
    {
        /// <summary>
        /// XmlSerializer cannot write a two-dimensional array, so this grid stays out of the XML
        /// and is carried by AssembledRoomGrid instead.
        /// </summary>
        [XmlIgnore]
        public byte?[,] roomGrid;
        /// <summary>
        /// Saved form of the grid: one array per y, indexed by x, as DisassembleGrid reads it; null
        /// until AssembleGrid runs.
        /// </summary>
        public List<byte?[]> AssembledRoomGrid = null;

        public RoomLayer()
        {
            // First index is x (0-15), second is y (0-13); a null cell is empty.
            roomGrid = new byte?[16, 14];
            //Init Grid
            for (int j = 0; j < 16; j++)
            {
                for (int k = 0; k < 14; k++)
                    roomGrid[j, k] = null;
            }
        }

        /// <summary>
        /// Call before serializing, since the XML holds only this list; each call replaces the
        /// list.
        /// </summary>
        public void AssembleGrid()
        {
            AssembledRoomGrid = new List<byte?[]>();

            for (int i = 0; i < 14; i++)
                AssembledRoomGrid.Add(roomGrid.SliceColumn(i).ToArray());
        }

        /// <summary>
        /// Rebuilds roomGrid after loading; entry y, index x becomes roomGrid[x, y], so
        /// AssembledRoomGrid[3][5] lands in roomGrid[5, 3].
        /// </summary>
        public void DisassembleGrid()
        {
            if (AssembledRoomGrid == null)
                return;

            roomGrid = new byte?[16, 14];

            for (int i = 0; i < 16; i++)
                for (int j = 0; j < 14; j++)
                    roomGrid[i, j] = AssembledRoomGrid[j][i];
        }
    }
    //ROOM :: END 

    //LEVEL GRID FORM :: BEGIN
    public class VRUN_LevelGridForm : Form
    {
        Panel pnGridArray;
        /// <summary>
        /// Indexed [x, y] like roomGrid; the box for cell (x, y) sits at pixel (32x, 32y), so the
        /// 16 by 14 boxes fill the 512 by 448 panel.
        /// </summary>
        PictureBox[,] pbArray = new PictureBox[16, 14];
        /// <summary>
        /// Drag state: set by a press on an inner cell and cleared on release, so MouseEnter on
        /// other cells keeps painting or erasing.
        /// </summary>
        bool LeftMouseDown = false;
        bool RightMouseDown = false;

        public VRUN_LevelGridForm()
        {
            InitializeComponent();

            //Draw Grid Entities
            for (int i = 0; i < 14; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    PictureBox pb = new PictureBox();
                    pbArray[j, i] = pb;
                    pb.Size = new Size(32, 32);
                    pnGridArray.Controls.Add(pb);
                    pb.Location = new Point(32*j, 32*i);

                    // Only inner cells get handlers; rows 0 and 13 and columns 0 and 15 hold the
                    // walls, which the mouse cannot edit.
                    if (i!=0&&i!=13&&j!=0&&j!=15)
                    {
                        pb.MouseDown += (ov, ev) =>
                        {
                            // The pressed box would capture the mouse, and no other box would
                            // see the pointer enter while dragging.
                            (ov as PictureBox).Capture = false;

                            if (ev.Button == MouseButtons.Left)
                            {
                                LeftMouseDown = true;
                                // The cell comes from the box position divided by 32, so a box at
                                // (96, 64) is cell (3, 2).
                                GridClick((ov as PictureBox).Location.X / 32, (ov as PictureBox).Location.Y / 32);
                            }

                            if (ev.Button == MouseButtons.Right)
                            {
                                RightMouseDown = true;
                                GridRightClick((ov as PictureBox).Location.X / 32, (ov as PictureBox).Location.Y / 32);
                            }
                        };

                        pb.MouseUp += (ov, ev) =>
                        {
                            if (ev.Button == MouseButtons.Left)
                                LeftMouseDown = false;

                            if (ev.Button == MouseButtons.Right)
                                RightMouseDown = false;
                        };

                        pb.MouseEnter += (ov, ev) =>
                        {
                            if (LeftMouseDown)
                                GridClick((ov as PictureBox).Location.X / 32, (ov as PictureBox).Location.Y / 32);

                            if (RightMouseDown)
                                GridRightClick((ov as PictureBox).Location.X / 32, (ov as PictureBox).Location.Y / 32);
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Paints whatever tile VRUN_Core.CurrentTile currently holds.
        /// </summary>
        public void GridClick(int x, int y)
        {
            //Sets the tile
            SetBlock(x, y, VRUN_Core.CurrentTile);
        }

        public void GridRightClick(int x, int y)
        {
            //Clears the tile
            SetBlock(x, y, null);
        }

        /// <summary>
        /// Writes a tile into the model and updates its box. Tile 15 always goes to the BASE layer.
        /// Any other value, null included, goes to the displayed layer. Expects a BASE layer to
        /// exist already.
        /// </summary>
        public void SetBlock(int _x, int _y, byte? _block)
        {
            // The displayed layer is created on its first edit, so painting under a new layer name
            // works.
            if (!VRUN_Core.currentRoom.layers.ContainsKey(VRUN_Core.currentRoomDisplayLayer))
                VRUN_Core.currentRoom.layers[VRUN_Core.currentRoomDisplayLayer] = new RoomLayer();

            // Tile 15 is kept to one cell: every earlier 15 in BASE is cleared and drawn empty
            // before the new one is placed, whatever layer is displayed.
            if (_block == 15)
            {
                //Clear Random Elements
                for (int i = 0; i < 16; i++)
                    for (int j = 0; j < 14; j++)
                        if (VRUN_Core.currentRoom.layers["BASE"].roomGrid[i, j] == 15)
                        {
                            VRUN_Core.currentRoom.layers["BASE"].roomGrid[i, j] = null;
                            DrawBlock(i, j, null);
                        }

                //Draw the block
                DrawBlock(_x, _y, _block);

                VRUN_Core.currentRoom.layers["BASE"].roomGrid[_x, _y] = _block;
            }
            else
            {
                // Clearing a cell on a non-base layer shows the dimmed base tile instead of a
                // blank box.
                RedrawBlock(_x, _y, _block);
                VRUN_Core.currentRoom.layers[VRUN_Core.currentRoomDisplayLayer].roomGrid[_x, _y] = _block;
            }
        }

        public void RedrawBlock(int x, int y, byte? block)
        {
            // Only an empty cell on a non-base layer falls through to the base layer's tile.
            if (block == null && VRUN_Core.currentRoomDisplayLayer != "BASE")
            {
                DrawBlockDarkened(x,y, VRUN_Core.currentRoom.layers["BASE"].roomGrid[x, y]);
            }
            else
            {
                DrawBlock(x, y, block);
            }
                
        }


        public void DrawBlock(int x, int y, byte? block)
        {
            // Reaches the boxes through VRUN_Core.lgForm rather than this instance, so drawing
            // lands on the form registered there.
            PictureBox pb = VRUN_Core.lgForm.pbArray[x, y];

            if (block != null)
                pb.Image = VRUN_Core.tileDico[block.Value];
            else
                pb.Image = null;

            // The Tag mirrors the shown tile value, and is null for an empty box.
            pb.Tag = block;
        }

        public void DrawBlockDarkened(int x, int y, byte? block)
        {
            PictureBox pb = VRUN_Core.lgForm.pbArray[x, y];

            // Tile 15 keeps full opacity even under another layer.
            if (block == 15)
                pb.Image = VRUN_Core.tileDico[block.Value];
            else if (block != null)
                pb.Image = VRUN_Core.tileDico[block.Value].SetOpacity(0.5F);
            else
                pb.Image = null;

                pb.Tag = block;
        }

        /// <summary>
        /// Fills column x=0 with tile 1, then sets the door cells from the signature. For "5:3",
        /// y=5, 6 and 7 get tile 19 in a challenge room and 7 otherwise. A size of 0 leaves a solid
        /// wall. Because it goes through SetBlock, the tiles go to the displayed layer.
        /// </summary>
        void DrawLeftWall(string signature)
        {
            //Tab 0 is left
            for (int i = 0; i < 14; i++)
                SetBlock(0, i, 1);

            string[] door = signature.Split(':');
            // Text that is not a number makes Convert.ToInt32 throw, and a signature without ':'
            // fails on door[1].
            int start = Convert.ToInt32(door[0]);
            int size = Convert.ToInt32(door[1]);

            for (int i = start; i < start + size; i++)
                SetBlock(0, i, (byte)(VRUN_Core.currentRoom.isChallengeRoom?19:7));
        }

        /// <summary>
        /// Same as the left wall, on column x=15.
        /// </summary>
        void DrawRightWall(string signature)
        {
            for (int i = 0; i < 14; i++)
                SetBlock(15, i, 1);

            string[] door = signature.Split(':');
            int start = Convert.ToInt32(door[0]);
            int size = Convert.ToInt32(door[1]);

            for (int i = start; i < start + size; i++)
                SetBlock(15, i, (byte)(VRUN_Core.currentRoom.isChallengeRoom ? 19 : 7));
        }

        /// <summary>
        /// Top edge y=0; here the door's start and size run along x.
        /// </summary>
        void DrawTopWall(string signature)
        {
            for (int i = 0; i < 16; i++)
                SetBlock(i, 0, 1);

            string[] door = signature.Split(':');
            int start = Convert.ToInt32(door[0]);
            int size = Convert.ToInt32(door[1]);

            for (int i = start; i < start + size; i++)
                SetBlock(i, 0, (byte)(VRUN_Core.currentRoom.isChallengeRoom ? 19 : 7));
        }

        /// <summary>
        /// Bottom edge y=13; the door runs along x.
        /// </summary>
        void DrawBottomWall(string signature)
        {
            for (int i = 0; i < 16; i++)
                SetBlock(i, 13, 1);

            string[] door = signature.Split(':');
            int start = Convert.ToInt32(door[0]);
            int size = Convert.ToInt32(door[1]);

            for (int i = start; i < start + size; i++)
                SetBlock(i, 13, (byte)(VRUN_Core.currentRoom.isChallengeRoom ? 19 : 7));
        }

        /// <summary>
        /// Rewrites only the four edges, leaving the inner cells as they are drawn.
        /// </summary>
        public void RedrawWalls()
        {
            DrawLeftWall(VRUN_Core.currentRoom.SignatureLeft);
            DrawRightWall(VRUN_Core.currentRoom.SignatureRight);
            DrawTopWall(VRUN_Core.currentRoom.SignatureTop);
            DrawBottomWall(VRUN_Core.currentRoom.SignatureBottom);
        }

        /// <summary>
        /// Draws the walls into the model first, then repaints every box from the model, so the
        /// repaint shows the new wall tiles.
        /// </summary>
        public void RedrawGrid()
        {
            DrawLeftWall(VRUN_Core.currentRoom.SignatureLeft);
            DrawRightWall(VRUN_Core.currentRoom.SignatureRight);
            DrawTopWall(VRUN_Core.currentRoom.SignatureTop);
            DrawBottomWall(VRUN_Core.currentRoom.SignatureBottom);

            // With BASE shown, every cell is drawn at full opacity, empty ones included, which
            // clears stale boxes.
            if (VRUN_Core.currentRoomDisplayLayer == "BASE")
            {
                for (int i = 0; i < 14; i++)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        DrawBlock(j, i, VRUN_Core.currentRoom.layers["BASE"].roomGrid[j, i]);
                    }
                }
            }
            else
            {
                //Draw the base with opacity
                for (int i = 0; i < 14; i++)
                {
                    for (int j = 0; j < 16; j++)
                    {
                        DrawBlockDarkened(j, i, VRUN_Core.currentRoom.layers["BASE"].roomGrid[j, i]);
                    }
                }

                //Draw the decoration normally
                for (int i = 0; i < 14; i++)
                {
                    // Only non-null cells of the displayed layer are redrawn, so its empty cells
                    // leave the dimmed base showing.
                    for (int j = 0; j < 16; j++)
                        if (VRUN_Core.currentRoom.layers[VRUN_Core.currentRoomDisplayLayer].roomGrid[j, i] != null)
                            DrawBlock(j, i, VRUN_Core.currentRoom.layers[VRUN_Core.currentRoomDisplayLayer].roomGrid[j, i]);
                }
            }
        }

        private void pnGridArray_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnGridArray = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnGridArray
            // 
            this.pnGridArray.BackColor = System.Drawing.Color.Black;
            this.pnGridArray.Location = new System.Drawing.Point(138, 0);
            this.pnGridArray.Name = "pnGridArray";
            this.pnGridArray.Size = new System.Drawing.Size(512, 448);
            this.pnGridArray.TabIndex = 0;
            this.pnGridArray.MouseDown += new System.Windows.Forms.MouseEventHandler(pnGridArray_MouseDown);
            // 
            // LevelGridForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.BackgroundImage = global::vrun_MapGen.Properties.Resources.dev_background;
            this.ClientSize = new System.Drawing.Size(786, 448);
            this.Controls.Add(this.pnGridArray);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VRUN_LevelGridForm";
            this.Text = "LevelGridForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
//LEVEL GRID FORM :: END
