/*
 * Stores a room as named layers of 16 by 14 nullable byte grids, and flattens one layer over the
 * BASE layer into a plain byte grid. The layer dictionary and the 2D grids are marked XmlIgnore.
 * AssembleLayers copies each layer into name/layer pairs and list-of-arrays grids, which XML
 * serialization can carry. DisassembleLayers rebuilds the dictionary and grids from those lists
 * and then clears the pair list.
 */
using System.Collections.Generic;
using System.Linq;

namespace VRUN
{
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(RoomLayer))]
    public class RoomTemplate
    {
        public string SignatureLeft;
        public string SignatureRight;
        public string SignatureTop;
        public string SignatureBottom;
        public bool isChallengeRoom;
        public string roomAuthor;
        public string roomName;
        public string roomType;
        /// <summary>
        /// Keyed by layer name. Rasterize needs a "BASE" entry and throws KeyNotFoundException
        /// without one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public Dictionary<string, RoomLayer> layers;
        /// <summary>
        /// Each entry is a two-element array {name, RoomLayer}; it is only filled between
        /// AssembleLayers and DisassembleLayers.
        /// </summary>
        public List<object[]> Assembledlayers;
        public List<string> roomTags;

        public RoomTemplate() 
        { 
            SignatureLeft = "0:0";
            SignatureRight = "0:0";
            SignatureTop = "0:0";
            SignatureBottom = "0:0";
            isChallengeRoom = false;
            roomName = "";
            layers = new Dictionary<string, RoomLayer>();
            roomTags = new List<string>();
        }

        public byte[,] Rasterize(string level)
        {
            // An unknown level name falls back to BASE, so the overlay just copies BASE.
            if (!layers.ContainsKey(level))
                level = "BASE";
            byte?[,] strip = new byte?[16, 14];
            byte[,] written = new byte[16, 14];
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 14; y++)
                {
                    strip[x, y] = layers["BASE"].roomGrid[x, y];
                    // Non-null cells of the chosen layer override BASE. For example, BASE 3 with
                    // level null gives 3, level 7 gives 7, and both null give 0.
                    if (layers[level].roomGrid[x,y] != null)
                    {
                        strip[x, y] = layers[level].roomGrid[x, y];
                    }
                    if (strip[x,y] == null)
                    {
                        written[x, y] = 0;
                    } else
                    {
                        written[x, y] = (byte)strip[x, y];
                    }
                }
            }
            return written;
        }

        public void DisassembleLayers()
        {
            // A null list leaves the current layers untouched. Because the list is cleared below,
            // later calls do nothing until AssembleLayers runs again.
            if (Assembledlayers != null)
            {
                // The dictionary is replaced outright, so layers absent from the list are dropped,
                // and a duplicate name keeps its last pair.
                layers = new Dictionary<string, RoomLayer>();
                foreach (object[] layer in Assembledlayers)
                {
                    layers[layer[0] as string] = layer[1] as RoomLayer;
                    layers[layer[0] as string].DisassembleGrid();
                }
                Assembledlayers = null;
            }
        }

        public void AssembleLayers()
        {
            Assembledlayers = new List<object[]>();
            foreach (string layer in layers.Keys)
            {
                layers[layer].AssembleGrid();
                Assembledlayers.Add(new object[] { layer, layers[layer] });
            }
        }
    }
    
    [System.Serializable]
    public class RoomLayer
    {
        /// <summary>
        /// A null cell means this layer defers to BASE at that position.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public byte?[,] roomGrid;
        public List<byte?[]> AssembledRoomGrid;

        public RoomLayer() 
        {
            roomGrid = new byte?[16, 14];
            for (int x = 0; x < 16; x++)
            {
                for (int y = 0; y < 14; y++)
                {
                    roomGrid[x, y] = null;
                }
            }
        }

        public void AssembleGrid()
        {
            AssembledRoomGrid = new List<byte?[]>();
            for (int x = 0; x < 14; x++)
                AssembledRoomGrid.Add(roomGrid.SliceColumn(x).ToArray());
        }

        public void DisassembleGrid()
        {
            // Without assembled data, the existing grid is kept.
            if (AssembledRoomGrid == null)
                return;
            roomGrid = new byte?[16, 14];
            for (int x = 0; x < 16; x++)
            {
                for(int y = 0; y < 14; y++)
                {
                    // The outer list is indexed by y (0-13) and each array by x (0-15), so it
                    // needs 14 arrays of at least 16 entries.
                    roomGrid[x, y] = AssembledRoomGrid[y][x];
                }
            }
        }

    }
    public enum MouseDirection { LEFT, RIGHT, UP, DOWN, NONE }
}
