using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VRUN
{
    /// <summary>
    /// Static generation pipeline: templates are loaded, grids are walked and tied together, then
    /// every room gets a template whose door signatures agree with its already placed neighbours.
    /// </summary>
    public static class GlobalGenerator
    {
        #region Variables
        private static List<RoomTemplate> allTemplates = null;
        #endregion

        public static void reloadAllTemplates()
        {
            // The list is replaced before loading, so templates from an earlier call are dropped
            // even if every file below fails. This must run before GetSuitableTemplate, which
            // walks allTemplates.
            allTemplates = new List<RoomTemplate>();

            string[] dirs = Directory.GetFiles(VRUN_Core.currentDir + @"\rooms\");
            //we have all the name of every room template in the directory, now we transform that to the assembled templates and populate allTemplates
            foreach (string item in dirs)
            {
                System.Xml.Serialization.XmlSerializer reader = new System.Xml.Serialization.XmlSerializer(typeof(RoomTemplate));
                RoomTemplate result;
                FileStream file = null;
                try
                {
                    file = File.OpenRead(item);
                    result = (RoomTemplate)reader.Deserialize(file);
                    file.Close();
                }
                catch 
                {
                    file?.Close();
                    // A file that fails to deserialize is reported and skipped, and the remaining
                    // files still load.
                    System.Windows.Forms.MessageBox.Show("The Room Template " + item + " could not be loaded");
                    continue;
                }
                // layers is not serialized; it is rebuilt here from Assembledlayers, and Rasterize
                // needs it.
                result.DisassembleLayers();

                allTemplates.Add(result);
            }
        }

        public static void Generate(int nbGrids = 1, int nbRoomsPerGrid = 32)
        {
            // Indexing mapGridList by i assumes the list held no grids when this call began, since
            // each MapGrid takes its list position as gridId; ClearTempData resets it.
            for (int i = 0; i < nbGrids; i++)
            {
                MapGrid newGrid = GenerateMapGrid(nbRoomsPerGrid);

                //no firstmap to tie against, but if theres a grid queue, attach the new grid to previously created map
                if (i > 0)
                    TieMapsTogether(MapGrid.mapGridList[i - 1], MapGrid.mapGridList[i]);

                //lock the last room of the grid
                RoomContainer finalRoom = newGrid.FinalRoom as RoomContainer;
                // Set on the last newly created room of every grid, the last grid included;
                // LockFinalRoom reads it.
                finalRoom.forceLock = true;
            }
        }

        public static void TieMapsTogether(MapGrid previousMap, MapGrid newMap)
        {
            previousMap.FinalRoom.BossRoom = true; //FinalRoom cares about history count, so we do that before it becomes null

            RoomContainer previousRC = previousMap.FinalRoom as RoomContainer;
            RoomContainer newRC = newMap.FirstRoom as RoomContainer;

            if (previousRC == null || newRC == null)
                throw new Exception(string.Format("COULDNT LINK MAP {0} with {1}, one or the two rooms were null", previousMap.gridId, newMap.gridId));

            // The tie is only a pair of location strings in different grids, so the two rooms need
            // not sit next to each other in any layout. Sides are tried bottom/top, top/bottom,
            // left/right, right/left, and the first pair free on both rooms wins.
            if (previousRC.AttachedRoomBottom == null && newRC.AttachedRoomTop == null)
            {
                previousRC.AttachedRoomBottom = newRC.location;
                newRC.AttachedRoomTop = previousRC.location;
            }
            else if (previousRC.AttachedRoomTop == null && newRC.AttachedRoomBottom == null)
            {
                previousRC.AttachedRoomTop = newRC.location;
                newRC.AttachedRoomBottom = previousRC.location;
            }
            else if (previousRC.AttachedRoomLeft == null && newRC.AttachedRoomRight == null)
            {
                previousRC.AttachedRoomLeft = newRC.location;
                newRC.AttachedRoomRight = previousRC.location;
            }
            else if(previousRC.AttachedRoomRight == null && newRC.AttachedRoomLeft == null)
            {
                previousRC.AttachedRoomRight = newRC.location;
                newRC.AttachedRoomLeft = previousRC.location;
            }else
                throw new Exception(string.Format("COULDNT LINK MAP {0} with {1}", previousMap.gridId, newMap.gridId));
        }

        private static MapGrid GenerateMapGrid(int _nbRooms)
        {
            MapGrid grid = new MapGrid();

            int nbRooms = _nbRooms;
            if (nbRooms == -1)
            {
                // Only an explicit -1 takes this path, since Generate defaults to 32. Example:
                // gridId 2 gives 2*6+12 = 24 rooms.
                nbRooms = (grid.gridId * 6) + 12; //every level should be ~6 rooms bigger than the previous one, starting at 12
            }

            //create our renderer and first room
            new Mouse(nbRooms, grid);

            // The Mouse constructor fills the grid while it is being built; only the grid is kept.
            return grid;
        }

        /// <summary>
        /// Returns every room of every grid with a prototype and flattened locations. Each
        /// prototype takes gridId+1 as its level, so grid 0 asks for layer "1". Rooms are handled
        /// in grid and dictionary order, so a room only matches neighbours handled earlier; later
        /// neighbours have no prototype yet.
        /// </summary>
        public static RoomContainer[] PatchRooms()
        {
            //prepare a list that will contain every changes
            List<RoomContainer> rooms = new List<RoomContainer>();

            //go throught every grid
            foreach (MapGrid grid in MapGrid.mapGridList)
            {
                //go throught every room
                foreach (RoomContainer room in grid.grid.Values)
                {
                    //get the available room patterns
                    RoomTemplate template = GetSuitableTemplate(room);
                    //create the prototype
                    RoomPrototype newRoomPrototype = new RoomPrototype(template, (grid.gridId+1).ToString());

                    //we removed the room template for faster result in the previous function, we need to rebuild it for export
                    room.AddPrototype(newRoomPrototype);
                    // The prototype must be in place before the RemoveDoor calls below, which
                    // write into its grid.
                    room.gridId = grid.gridId;
                    rooms.Add(room);

                    //now we flatten the locations of the rooms in case we're working on a multilayer game
                    if(!string.IsNullOrWhiteSpace(room.AttachedRoomLeft))
                    {
                        // The template lookup above needs the three-part strings, so flattening
                        // must come after it. The _3d copies keep the form MapGrid.getRoom(string)
                        // can parse; the flattened form makes it throw.
                        room.AttachedRoomLeft_3d = room.AttachedRoomLeft;
                        room.AttachedRoomLeft = flattenLocation(room.AttachedRoomLeft);
                    }
                    else
                        room.RemoveDoor("LEFT");

                    if (!string.IsNullOrWhiteSpace(room.AttachedRoomRight))
                    {
                        room.AttachedRoomRight_3d = room.AttachedRoomRight;
                        room.AttachedRoomRight = flattenLocation(room.AttachedRoomRight);
}
                    else
                        room.RemoveDoor("RIGHT");

                    if (!string.IsNullOrWhiteSpace(room.AttachedRoomTop))
                    {
                        room.AttachedRoomTop_3d = room.AttachedRoomTop;
                        room.AttachedRoomTop = flattenLocation(room.AttachedRoomTop);
                    }
                    else
                        room.RemoveDoor("TOP");

                    if (!string.IsNullOrWhiteSpace(room.AttachedRoomBottom))
                    {
                        room.AttachedRoomBottom_3d = room.AttachedRoomBottom;
                        room.AttachedRoomBottom = flattenLocation(room.AttachedRoomBottom);
                    }
                    else
                        room.RemoveDoor("BOTTOM");

                    if (!string.IsNullOrWhiteSpace(room.location))
                    {
                        room.location_3d = room.location;
                        room.location = flattenLocation(room.location);
                    }
                }
            }

            return rooms.ToArray();
        }

        public static RoomTemplate GetSuitableTemplate(RoomContainer container)
        {
            //prepare a bunch of required variables
            RoomTemplate result = null;
            List<RoomTemplate> suitableTemplate = new List<RoomTemplate>();
            RoomPrototype left = (MapGrid.getRoom(container.AttachedRoomLeft) as RoomContainer)?.prototype; //it leaves traces at runtime, but its better that way lolol
            RoomPrototype right = (MapGrid.getRoom(container.AttachedRoomRight) as RoomContainer)?.prototype;
            RoomPrototype top = (MapGrid.getRoom(container.AttachedRoomTop) as RoomContainer)?.prototype;
            RoomPrototype bottom = (MapGrid.getRoom(container.AttachedRoomBottom) as RoomContainer)?.prototype;

            //try to find every possible template suitable for the configuration
            foreach (RoomTemplate template in allTemplates)
            {
                // A side with no link accepts any signature and is walled later. A linked
                // neighbour that has a prototype needs its opposite signature to equal this
                // template's; a linked neighbour without one refuses templates whose side is
                // "0:0" (no door).
                if (container.AttachedRoomLeft != null)
                    if ((left != null || (template.SignatureLeft == "0:0")) && (left == null || left.SignatureRight != template.SignatureLeft))
                    {
                        continue;
                    }
                if (container.AttachedRoomRight != null)
                    if ((right != null || (template.SignatureRight == "0:0")) && (right == null || right.SignatureLeft != template.SignatureRight))
                    {
                        continue;
                    }
                if (container.AttachedRoomTop != null)
                    if ((top != null || (template.SignatureTop == "0:0")) && (top == null || top.SignatureBottom != template.SignatureTop))
                    {
                        continue;
                    }
                if (container.AttachedRoomBottom != null)
                    if ((bottom != null || (template.SignatureBottom == "0:0")) && (bottom == null || bottom.SignatureTop != template.SignatureBottom))
                    {
                        continue;
                    }

                //at this step we know the configuration is suitable, but there's more doors available : check the config even if not in available doors
                suitableTemplate.Add(template);

            } //we have a list of possible choice, choose a random one

            // Uniform pick among all matches; the upper bound of Next is exclusive.
            if (suitableTemplate.Count != 0)
                result = suitableTemplate[VRUN_Core.RND.Next(suitableTemplate.Count)];

            // No match is fatal; the message lists the linked sides and the neighbour signatures,
            // blank where a neighbour has no prototype yet.
            if (result == null)
            {
                //no template suitable for the combination
                string doorsRequired = "Doors required:" + ((container.AttachedRoomLeft != null) ? "Left," : "")
                                                 + ((container.AttachedRoomRight != null) ? "Right," : "")
                                                 + ((container.AttachedRoomTop != null) ? "Top," : "")
                                                 + ((container.AttachedRoomBottom != null) ? "Bottom" : "");
                string doors = "SignaturesLRTB required:" + left?.SignatureRight + "|"
                                                 + right?.SignatureLeft + "|"
                                                 + top?.SignatureBottom + "|"
                                                 + bottom?.SignatureTop;
                throw new Exception("Could not find template room configuration " + doorsRequired + " " + doors);
            }

            return result;
        }

        /// <summary>
        /// Two-part input comes back unchanged, so flattening twice is harmless. Example: "3,-2,1"
        /// becomes "1003,998", and "3,-2,0" becomes "3,-2". Both axes shift by 1000 per layer, so
        /// floors stay apart while a walk spans less than 1000 cells.
        /// </summary>
        public static string flattenLocation(string _location)
        {
            string[] split = _location.Split(',');

            //careful : if the room has no level associated it could be a bug.
            if (split.Length == 2)
                return _location;

            //2D X and Y, level Z
            int newX = Convert.ToInt32(split[0]);
            int newY = Convert.ToInt32(split[1]);
            int newZ = Convert.ToInt32(split[2]);

            //flattened result is Xn*1000 with basic x and y coordinates (if "bob1" is on the layer "1", bring x coordinates 1001)
            return string.Format("{0},{1}", newX + (newZ * 1000), newY + (newZ * 1000));
        }

        internal static void ClearTempData()
        {
            // Only the grid list is dropped; allTemplates stays loaded.
            MapGrid.mapGridList = null;
        }
    }
}
