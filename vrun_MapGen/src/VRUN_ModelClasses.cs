using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace VRUN
{
    #region Rooms
    /// <summary>
    /// Base for placed rooms and their prototypes. location starts as "1,1"; AddNewRoom overwrites
    /// it with "x,y,gridId", and PatchRooms later moves that into location_3d and stores the
    /// flattened form.
    /// </summary>
    [Serializable]
    public abstract class Room
    {
        public string location_3d = null; //preserved layer, x and y is flattened into a workable unit
        public string location = "1,1"; //forced unit on the specified z and y grid
        public bool BossRoom = false;
    }

    [Serializable]
    public class MapGrid
    {
        /// <summary>
        /// Every constructed MapGrid adds itself here and takes its index as gridId, so getRoom
        /// finds a grid by id. After ClearTempData nulls the list, the next constructor starts
        /// again at 0.
        /// </summary>
        public static List<MapGrid> mapGridList = null; //will hold every generated map for future encounters
        public int gridId;

        public Dictionary<string, Room> grid;
        public List<Room> history; //optimization purpose, keeps track of which room was added

        public Nullable<int> MaxLeft = null;
        public Nullable<int> MaxRight = null;
        public Nullable<int> MaxTop = null;
        public Nullable<int> MaxBottom = null;
        public string LastRoom = null;

        /// <summary>
        /// Both throw on an empty history. history gains only newly created rooms, so FinalRoom is
        /// the last room created, not the last visited, and FirstRoom is the origin.
        /// </summary>
        public Room FirstRoom { get { return history[0]; } }
        public Room FinalRoom{ get { return history[history.Count - 1]; } }

        public MapGrid()
        {
            if(mapGridList == null)
                mapGridList = new List<MapGrid>();

            //get what id it should be with (0-based)
            gridId = mapGridList.Count;
        
            //add the new grid to the list of grids
            mapGridList.Add(this);
        
            grid = new Dictionary<string, Room>();
            history = new List<Room>();
        }

        /// <summary>
        /// The dictionary key and the room's location are the same x,y,gridId string. With no
        /// coordinates it places the origin at 0,0, and only while the grid is empty; a taken
        /// position throws.
        /// </summary>
        public void AddNewRoom(Room room, Nullable<int> x = null, Nullable<int> y = null)
        {
            //if we didnt specify where the room should go, let's put it on the first room location or at 0,0 (provided we already didnt generated the first room)
            if (!x.HasValue && !y.HasValue)
            {
                if (LastRoom == null)
                {
                    x = 0;
                    y = 0;
                }else
                    throw new Exception(string.Format("Room {0},{1},{2} already exists", x,y,gridId));
            }else //if we manually defined a room but there is already one in grid, throw exception
                if (grid.ContainsKey(string.Format("{0},{1},{2}", x, y,gridId)))
                throw new Exception(string.Format("Room {0},{1},{2} already exists", x, y, gridId));

            //if its min x and max x does not exist or is above the new one, new one is min x and max x
            if (MaxLeft == null || x < MaxLeft)
                MaxLeft = x;

            // MaxTop keeps the largest y and MaxBottom the smallest.
            if (MaxRight == null || x > MaxRight)
                MaxRight = x;

            if (MaxTop == null || y > MaxTop)
                MaxTop = y;

            if (MaxBottom == null || y < MaxBottom)
                MaxBottom = y;

            //add the room to the grid, and record that addition to the history
            string key = string.Format("{0},{1},{2}", x, y, this.gridId);
            LastRoom = key;
            room.location = key;

            grid.Add(key, room);
            history.Add(room);
        }

        public Room getRoom(int x, int y)
        {
            return getRoom(x, y, gridId);
        }

        /// <summary>
        /// Ids past the end of the list give null; the list itself must exist.
        /// </summary>
        public static Room getRoom(int _x, int _y, int _gridId)
        {
            if (_gridId + 1 > mapGridList.Count)
                return null;

            string key = String.Format("{0},{1},{2}", _x, _y, _gridId);
            MapGrid grid = mapGridList[_gridId];
            if (grid.grid.ContainsKey(key))
                return grid.grid[key];
            else
                return null;
        }

        /// <summary>
        /// Expects three parts. A flattened two-part location throws on split[2], so after
        /// PatchRooms lookups go through the _3d fields.
        /// </summary>
        public static Room getRoom(string _location)
        {
            if (_location == null)
                return null;

            string[] split = _location.Split(',');
            int _x = Convert.ToInt32(split[0]);
            int _y = Convert.ToInt32(split[1]);
            int _gridId = Convert.ToInt32(split[2]);

            return MapGrid.getRoom(_x,_y,_gridId);
        }
    }

    [Serializable]
    public class RoomContainer : Room
    {
        public int gridId;
        private byte[,] rasterizedRoom { get { return prototype?.rasterizedRoom; } }
        public RoomPrototype prototype = null;
        public bool forceLock = false;

        public string level { get {return prototype?.level; } }
        //we store "abstract" versions of the room, so the exports start as nulls. Randomness is assigned at the end of the process

        public string AttachedRoomLeft = null;
        public string AttachedRoomRight = null;
        public string AttachedRoomTop = null;
        public string AttachedRoomBottom = null;

        //preserving the 3d coordinates...
        public string AttachedRoomLeft_3d = null;
        public string AttachedRoomRight_3d = null;
        public string AttachedRoomTop_3d = null;
        public string AttachedRoomBottom_3d = null;

        public string SignatureLeft { get { return prototype?.SignatureLeft; } }
        public string SignatureRight { get { return prototype?.SignatureRight; } }
        public string SignatureTop { get { return prototype?.SignatureTop; } }
        public string SignatureBottom { get { return prototype?.SignatureBottom; } }

        public RoomContainer(RoomPrototype _prototype = null)
        {
            prototype = _prototype;
        }

        public void AddPrototype(RoomPrototype _prototype)
        {
            prototype = _prototype;
        }

        /// <summary>
        /// Needs a prototype. Sets every cell of edge column 0 or 15, or edge row 0 or 13, of the
        /// 16 by 14 grid to 1. Only this prototype's own grid changes.
        /// </summary>
        public void RemoveDoor(string wall) //removing this grid physically avoids bugs because virus thinks ":0" (DB_SIGN essentially) is valid = elevator to fake room
        {
            if(wall == "LEFT")
                for(int i = 0; i < prototype.rasterizedRoom.GetLength(1); i++) //y
                    prototype.rasterizedRoom[0, i] = 1;

            if (wall == "RIGHT")
                for (int i = 0; i < prototype.rasterizedRoom.GetLength(1); i++) //y
                    prototype.rasterizedRoom[15, i] = 1;

            if (wall == "TOP")
                for (int i = 0; i < prototype.rasterizedRoom.GetLength(0); i++) //x
                    prototype.rasterizedRoom[i, 0] = 1;

            if (wall == "BOTTOM")
                for (int i = 0; i < prototype.rasterizedRoom.GetLength(0); i++) //x
                    prototype.rasterizedRoom[i, 13] = 1;
        }

        /// <summary>
        /// Output is seven meta lines then 14 grid lines, 21 in all. An unlinked side is a null
        /// entry, which string.Join writes as an empty line, so every line keeps its position.
        /// </summary>
        public string ExportText()
        {
            List<string> lines = new List<string>();

            //Meta info
            lines.Add(location);
            // level is the grid number plus one set in PatchRooms, even when Rasterize fell back
            // to BASE.
            lines.Add(AssignRandomLevel(level));
            lines.Add(AttachedRoomTop);
            lines.Add(AttachedRoomLeft);
            lines.Add(AttachedRoomRight);
            lines.Add(AttachedRoomBottom);
            lines.Add(prototype.roomName);


            //14 lines
            for (int i = 0; i < 14; i++) //we have 16 x, 14 y. Export is y instead of x obviously
            {
                lines.Add(String.Join(",", rasterizedRoom.SliceColumn(i).Select(it => it.ToString())));
            }

            //now we got our nice epicly formatted room
            return string.Join("\n", lines);
        }

        public string AssignRandomLevel(string level)
        {
            // Throws if level is not numeric; levels missing from the dictionary pass through
            // unchanged.
            int numLevel = Convert.ToInt32(level); //to avoid comparing strings (value types are better)
            if (VRUN_Core.randLayerLevelTranslatorDico.ContainsKey(numLevel))
                return VRUN_Core.randLayerLevelTranslatorDico[numLevel].ToString();
            else
                return level;

        }

        /// <summary>
        /// location_3d is set only by PatchRooms, so this must run after it; its third part is the
        /// grid id. Layers past 5 leave bossTile at 0, so value 15 cells are cleared just as RemovePlayer
        /// does.
        /// </summary>
        public void SetBoss()
        {
            string[] split = location_3d.Split(',');
            byte layer = Convert.ToByte(split[2]);
            byte bossTile = 0;
            switch(layer)
            {
                case 0: bossTile = 14; break;
                case 1: bossTile = 21; break;
                case 2: bossTile = 22; break;
                case 3: bossTile = 23; break;
                case 4: bossTile = 23; break; //repeat boss
                case 5: bossTile = 23; break; //repeat boss
            }
            //shamelessly repeated code
            for (int x = 0; x < 16; x++) //welp 16x14 fixed
            {
                for (int y = 0; y < 14; y++)
                {
                    if (prototype.rasterizedRoom[x, y] == 15)
                    {
                        prototype.rasterizedRoom[x, y] = bossTile;
                    }
                }
            }
        }

        public void RemovePlayer()
        {
            for (int x = 0; x < 16; x++) //welp 16x14 fixed
            {
                for (int y = 0; y < 14; y++)
                {
                    if (prototype.rasterizedRoom[x, y] == 15)
                    {
                        prototype.rasterizedRoom[x, y] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on links whose neighbour lies in another grid, which only TieMapsTogether
        /// creates. It reads the _3d strings because the plain ones are flattened by then.
        /// </summary>
        public void SetLevelTransitions()
        {
            if (AttachedRoomTop_3d != null)
            {
                RoomContainer other = (RoomContainer)MapGrid.getRoom(AttachedRoomTop_3d);
                if (this.gridId != other.gridId)
                    for (int i = 0; i < 16; i++) //16 by design, could make more global...
                    {
                        if (prototype.rasterizedRoom[i, 0] == 7)
                            prototype.rasterizedRoom[i, 0] = 18;
                        else if (prototype.rasterizedRoom[i, 0] == 19)
                            prototype.rasterizedRoom[i, 0] = 20;
                    }

            }

            if (AttachedRoomBottom_3d != null)
            {
                RoomContainer other = (RoomContainer)MapGrid.getRoom(AttachedRoomBottom_3d);
                if (this.gridId != other.gridId)
                    for (int i = 0; i < 16; i++) //16 by design, could make more global...
                    {
                        if (prototype.rasterizedRoom[i, 13] == 7)
                            prototype.rasterizedRoom[i, 13] = 18;
                        else if (prototype.rasterizedRoom[i, 13] == 19)
                            prototype.rasterizedRoom[i, 13] = 20;
                    }

            }

            if (AttachedRoomLeft_3d != null)
            {
                RoomContainer other = (RoomContainer)MapGrid.getRoom(AttachedRoomLeft_3d);
                if (this.gridId != other.gridId)
                    for (int i = 0; i < 14; i++) //14 by design, could make more global...
                    {
                        if (prototype.rasterizedRoom[0, i] == 7)
                            prototype.rasterizedRoom[0, i] = 18;
                        else if (prototype.rasterizedRoom[0, i] == 19)
                            prototype.rasterizedRoom[0, i] = 20;
                    }

            }

            if (AttachedRoomRight_3d != null)
            {
                RoomContainer other = (RoomContainer)MapGrid.getRoom(AttachedRoomRight_3d);
                if (this.gridId != other.gridId)
                    for (int i = 0; i < 14; i++) //14 by design, could make more global...
                    {
                        if (prototype.rasterizedRoom[15, i] == 7)
                            prototype.rasterizedRoom[15, i] = 18;
                        else if (prototype.rasterizedRoom[15, i] == 19)
                            prototype.rasterizedRoom[15, i] = 20;
                    }
            }
        }

        /// <summary>
        /// A room with exactly one link is renamed SHOP. The count uses the flattened strings, so a
        /// link into another grid counts too. The name goes through overrideRoomName, leaving the
        /// template untouched.
        /// </summary>
        internal void SetShops()
        {
            int linkCount = 0;
            if (!String.IsNullOrEmpty(AttachedRoomTop))
                linkCount++;

            if (!String.IsNullOrEmpty(AttachedRoomBottom))
                linkCount++;

            if (!String.IsNullOrEmpty(AttachedRoomLeft))
                linkCount++;

            if (!String.IsNullOrEmpty(AttachedRoomRight))
                linkCount++;

            if (linkCount == 1)
                prototype.overrideRoomName = "SHOP";
        }

        /// <summary>
        /// Only rooms flagged by Generate change. It rewrites 18 as well as 7, and
        /// SetLevelTransitions rewrites 19 as well as 7, so a transition edge ends at 20 whichever
        /// runs first: 7 to 19 to 20, or 7 to 18 to 20.
        /// </summary>
        internal void LockFinalRoom()
        {
            if (!forceLock)
                return;

            for (int i = 0; i < 16; i++) //16 by design, could make more global...
            {
                for (int j = 0; j < 14; j++)
                {
                    byte data = prototype.rasterizedRoom[i, j];
                    if (data == 7)
                        prototype.rasterizedRoom[i, j] = 19;

                    if (data == 18)
                        prototype.rasterizedRoom[i, j] = 20;
                }
            }
        }

        /// <summary>
        /// Returns false at the first linked side whose signature differs from the neighbour's
        /// opposite one; unlinked sides are not checked. Needs the _3d fields, so it only works
        /// after PatchRooms.
        /// </summary>
        internal bool Validate()
        {
            if (AttachedRoomBottom_3d != null)
            {
                RoomContainer other = (RoomContainer)MapGrid.getRoom(AttachedRoomBottom_3d);
                if (this.SignatureBottom != other.SignatureTop)
                    return false;
            }

            if (AttachedRoomTop_3d != null)
            {
                RoomContainer other = (RoomContainer)MapGrid.getRoom(AttachedRoomTop_3d);
                if (this.SignatureTop != other.SignatureBottom)
                    return false;
            }

            if (AttachedRoomLeft_3d != null)
            {
                RoomContainer other = (RoomContainer)MapGrid.getRoom(AttachedRoomLeft_3d);
                if (this.SignatureLeft != other.SignatureRight)
                    return false;
            }

            if (AttachedRoomRight_3d != null)
            {
                RoomContainer other = (RoomContainer)MapGrid.getRoom(AttachedRoomRight_3d);
                if (this.SignatureRight != other.SignatureLeft)
                    return false;
            }

            return true;
        }
    }

    [Serializable]
    public class RoomPrototype : Room
    {
        public string level;

        public string SignatureLeft { get { return template?.SignatureLeft; } }
        public string SignatureRight { get { return template?.SignatureRight; } }
        public string SignatureTop { get { return template?.SignatureTop; } }
        public string SignatureBottom { get { return template?.SignatureBottom; } }
        public string roomName { get { if (overrideRoomName != null) return overrideRoomName; else return template.roomName; } }

        //our 16*14 grid of byte values (default= 0), this is ultra-light (and dirty, but i dont have a better alternative because i decided to go the hard way)
        public byte[,] rasterizedRoom = null;
        public RoomTemplate template = null;

        public string overrideRoomName = null; //needed for shops so it doesnt disappear

        /// <summary>
        /// template must not be null, since Rasterize is called at once. Rasterize builds a new
        /// array, so edits to rasterizedRoom never reach the template.
        /// </summary>
        public RoomPrototype(RoomTemplate _template, string _level)
        {
            template = _template;
            level = _level;
            rasterizedRoom = template.Rasterize(level); //reduce the room layers into a 16*14 array with needed level data, includes restoring the orientation
        }
    }

    [Serializable]
    [XmlInclude(typeof(RoomLayer))]
    public class RoomTemplate
    {
        #region Variables
        public string SignatureLeft;
        public string SignatureRight;
        public string SignatureTop;
        public string SignatureBottom;
        
        public bool isChallengeRoom;

        public string roomAuthor;
        
        public string roomName;
        public string roomType;

        /// <summary>
        /// Not serialized; Assembledlayers carries the layers in files. AssembleLayers runs before
        /// saving and DisassembleLayers after loading.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, RoomLayer> layers; //wont be serialized for RoomTemplate
        public List<string> roomTags;

        public List<object[]> Assembledlayers = null;
        #endregion

        /// <summary>
        /// XmlSerializer calls this constructor and then overwrites only the elements present, so a
        /// side missing from the file keeps "0:0".
        /// </summary>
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

        /// <summary>
        /// Requires a BASE layer. Each cell takes the chosen layer where it is not null, else BASE,
        /// else 0. Example: BASE 3 with level null gives 3, level 5 gives 5, both null give 0. With
        /// the fallback, BASE is laid over itself.
        /// </summary>
        public byte[,] Rasterize(string level)
        {
            if (!layers.ContainsKey(level))
            {
                level = "BASE"; //also nice ! If the level doesnt exist, use for safety. also avoids throwing errors !
            }

            //we need to sandwich two grids into our destination
            Nullable<byte>[,] result = new Nullable<byte>[16, 14];
            byte[,] clean = new byte[16, 14];

            for (int i = 0; i < 16; i++) //this thing doesnt want an exception through index so we have to check everytime
            {
                for (int j = 0; j < 14; j++)
                {
                    //base has to be there !
                    result[i, j] = layers["BASE"].roomGrid[i, j];

                    //if other has value, overwrite
                    if (layers[level].roomGrid[i, j] != null)
                        result[i, j] = layers[level].roomGrid[i, j];

                    //if there were null on both, convert it to 0 as "default room" state and put it in a regular byte for the rest of the application 
                    if (result[i, j] == null)
                        clean[i, j] = 0;
                    else
                        clean[i, j] = result[i, j].Value;
                }
            }

            return clean;
        }

        /// <summary>
        /// Does nothing when Assembledlayers is null and nulls it afterwards, so a second call
        /// keeps the rebuilt layers. Each entry is a name and a layer, as AssembleLayers writes it.
        /// </summary>
        public void DisassembleLayers()
        {
            if (Assembledlayers != null)
            {
                layers = new Dictionary<string, RoomLayer>();

                foreach (object[] item in Assembledlayers)
                {
                    layers[item[0] as string] = item[1] as RoomLayer;
                    layers[item[0] as string].DisassembleGrid();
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
    #endregion

}
