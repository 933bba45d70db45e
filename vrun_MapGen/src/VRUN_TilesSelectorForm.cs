/*
 * Builds a borderless palette with one 32 by 32 box per tile of VRUN_Core.tileDico. A click on a
 * box stores that tile as VRUN_Core.CurrentTile and shows its image and label on the designer form
 * in VRUN_Core.coreForm, so that form must exist before any tile is picked.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VRUN
{
    /// <summary>
    /// One box per tile of tileDico; clicking one makes it the tile the grid paints with.
    /// </summary>
    public class VRUN_TilesSelectorForm : Form
    {
        /// <summary>
        /// Tiles missing here are labelled by number only, as "Tile 4".
        /// </summary>
        static readonly Dictionary<byte, string> descriptions = new Dictionary<byte, string>
        {
            { 1, "Wall" },
            { 7, "Door" },
            { 14, "Boss" },
            { 15, "Start point [S], kept on the BASE layer, one per room" },
            { 18, "Level transition" },
            { 19, "Door of a locked challenge room" },
            { 20, "Locked level transition" },
            { 21, "Boss" },
            { 22, "Boss" },
            { 23, "Boss" },
        };

        public VRUN_TilesSelectorForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.FromArgb(64, 64, 64);
            int i = 0;
            foreach (var tile in VRUN_Core.tileDico)
            {
                // Nine boxes per row, so i = 9 lands at 0, 32. Tag keeps the tile value so a box
                // can be found by its tile.
                var pb = new PictureBox { Size = new Size(32, 32), Location = new Point(32 * (i % 9), 32 * (i / 9)), Image = tile.Value, Tag = tile.Key };
                // Each iteration captures its own tile, so every box selects the tile it shows.
                pb.Click += (sender, e) => SelectTile(tile.Key);
                Controls.Add(pb);
                i++;
            }
        }

        public void SelectTile(byte tile)
        {
            VRUN_Core.CurrentTile = tile;
            VRUN_Core.coreForm.pbTileDescription.Image = VRUN_Core.tileDico[tile];
            VRUN_Core.coreForm.lbTileDescription.Text = "Tile " + tile + (descriptions.ContainsKey(tile) ? ": " + descriptions[tile] : "");
        }
    }
}
