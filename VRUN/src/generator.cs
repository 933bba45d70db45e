/*
 * Builds a multi-floor room map as text. GenerateMap asks GlobalGenerator for seven grids, each
 * carved by a Mouse random walk that places RoomContainer cells in a MapGrid and links neighbours
 * through location strings of the form "x,y,gridId". Consecutive grids are then tied by one extra
 * link from the previous grid's final room to the next grid's first room. PatchRooms gives each
 * room a RoomPrototype from a template whose side signatures fit its neighbours, walls up unlinked
 * sides and flattens locations to two numbers. A fixed series of tile-rewriting passes follows,
 * then each room is serialized and the texts are joined, with all state held in statics shared by
 * every run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
namespace VRUN
{
    /// <summary>
    /// Enumeration helpers for two-dimensional arrays; ExportText uses SliceColumn to emit tile
    /// lines.
    /// </summary>
    static class VRUN_Extensions
    {
        /// <summary>
        /// Yields the elements whose first index is row, walking the second dimension from its
        /// lower to its upper bound; the array is read lazily as the sequence is enumerated.
        /// </summary>
        public static IEnumerable<T> SliceRow<T>(this T[,] array, int row)
        {
            for (int i = array.GetLowerBound(1); i <= array.GetUpperBound(1); i++)
                yield return array[row, i];
        }
        /// <summary>
        /// Yields the elements whose second index is column, walking the first dimension. With
        /// rasterizedRoom indexed [x, y] as 16 by 14, SliceColumn(y) gives the 16 tiles of one
        /// horizontal line.
        /// </summary>
        public static IEnumerable<T> SliceColumn<T>(this T[,] array, int column)
        {
            for (int i = array.GetLowerBound(0); i <= array.GetUpperBound(0); i++)
                yield return array[i, column];
        }
    }
    public static class Generator
    {
        /// <summary>
        /// Maps a layer number, 1 to 7, to the level number written in the export; rebuilt by
        /// RandomizeLevelDico at the start of each GenerateMap and read by
        /// RoomContainer.AssignRandomLevel.
        /// </summary>
        public static Dictionary<int, int> randLayerLevelTranslatorDico = new Dictionary<int, int>();
        /// <summary>
        /// Shared generator for level choices and template picks; Mouse walks use their own Random.
        /// </summary>
        public static Random RND = new Random();
        public static string currentDir = Directory.GetCurrentDirectory();

        /// <summary>
        /// Runs one full generation and returns the text, also writing it to filename when
        /// writeOnDisk is true. Needs reloadAllTemplates to have run, since template selection
        /// reads the loaded list. An exception from any pass leaves MapGrid.mapGridList filled
        /// until the next call clears it.
        /// </summary>
        public static string GenerateMap(string filename, bool writeOnDisk = true)
        {
            // Grids left by a generation that threw are dropped, so this one starts at gridId 0.
            GlobalGenerator.ClearTempData();
            RandomizeLevelDico();
            // Seven grids; -1 makes each grid size itself as gridId * 6 + 12 new rooms, so 12 for
            // grid 0 up to 48 for grid 6.
            GlobalGenerator.Generate(7, -1);
            // Returns the rooms of all grids in grid order, each with a prototype and flattened
            // locations; the passes below rely on the prototypes and on the gridId and _3d fields
            // set there.
            var roomsList = GlobalGenerator.PatchRooms();
            // Every pass starts at index 1, so the first room in the array goes through none of
            // them. BossRoom is set by TieMapsTogether on each final room that was linked to a
            // following grid, so grids 0 to 5 each supply one here.
            for (int i = 1; i < roomsList.Count(); i++)
            {
                if (roomsList[i].BossRoom)
                {
                    roomsList[i].SetBoss();
                }
            }
            // Runs after SetBoss because both look for tile 15: boss rooms have already turned it
            // into their boss tile, and here every remaining 15 becomes 0.
            for (int i = 1; i < roomsList.Count(); i++)
            {
                roomsList[i].RemovePlayer();
            }
            // Needs gridId and the _3d neighbour locations from PatchRooms; only sides whose
            // neighbour lies in another grid are rewritten, which are the links made by
            // TieMapsTogether.
            for (int i = 1; i < roomsList.Count(); i++)
            {
                roomsList[i].SetLevelTransitions();
            }
            // Marks rooms with exactly one linked side by setting their override name, which
            // ExportText writes instead of the template name.
            for (int i = 1; i < roomsList.Count(); i++)
            {
                roomsList[i].SetShops();
            }
            // Only rooms with forceLock, the final room of each grid, change. Running after
            // SetLevelTransitions lets an 18 written there become 20.
            for (int i = 1; i < roomsList.Count(); i++)
            {
                roomsList[i].LockFinalRoom();
            }
            // Depends on SetBoss having named grid 5's final room FINALBOSS; sides facing it then
            // get 7 to 18 and 19 to 20, which also reaches tiles that LockFinalRoom turned from 7
            // into 19.
            for (int i = 1; i < roomsList.Count(); i++)
            {
                roomsList[i].SetFinalBoss();
            }
            // Compares each linked side's signature with the neighbour's opposite side; one
            // mismatch aborts the whole generation.
            for (int i = 1; i < roomsList.Count(); i++)
            {
                if (!roomsList[i].Validate())
                {
                    throw new Exception("Map didn't respect door signatures");
                }
            }
            // Each room exports 21 lines (location, level, four links, name, 14 tile lines), and
            // rooms are joined with a single newline.
            string mergedText = string.Join("\n", roomsList.Select(it => it.ExportText()));
            if (writeOnDisk)
            {
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                File.WriteAllText(filename, mergedText);
            }
            // Dropping the grids lets the next call number its grids from 0 again; the returned
            // text no longer depends on them.
            GlobalGenerator.ClearTempData();

            return mergedText;
        }

        /// <summary>
        /// Picks, for each layer 1 to 7, one level from that layer's candidate list with
        /// Generator.RND. Layers 1 and 7 have a single candidate, so they always map to 1 and 19;
        /// layer 6 picks among five values, for example 16 when Next(5) returns 2.
        /// </summary>
        public static void RandomizeLevelDico()
        {
            randLayerLevelTranslatorDico = new Dictionary<int, int>();
            var DUNGEON1 = new[] { 1 };
            randLayerLevelTranslatorDico[1] = DUNGEON1[RND.Next(DUNGEON1.Length)];
            var DUNGEON2 = new[] { 2, 9, 12 };
            randLayerLevelTranslatorDico[2] = DUNGEON2[RND.Next(DUNGEON2.Length)];
            var DUNGEON3 = new[] { 3, 7, 13 };
            randLayerLevelTranslatorDico[3] = DUNGEON3[RND.Next(DUNGEON3.Length)];
            var DUNGEON4 = new[] { 4, 10, 15 };
            randLayerLevelTranslatorDico[4] = DUNGEON4[RND.Next(DUNGEON4.Length)];
            var DUNGEON5 = new[] { 5, 8, 14, 17 };
            randLayerLevelTranslatorDico[5] = DUNGEON5[RND.Next(DUNGEON5.Length)];
            var DUNGEON6 = new[] { 6, 11, 16, 18, 20 };
            randLayerLevelTranslatorDico[6] = DUNGEON6[RND.Next(DUNGEON6.Length)];
            var DUNGEON7 = new[] { 19 };
            randLayerLevelTranslatorDico[7] = DUNGEON7[RND.Next(DUNGEON7.Length)];
        }

    }
    /// <summary>
    /// Holds the loaded templates and the steps that build, link and fill the grids; GenerateMap
    /// calls Generate then PatchRooms, with ClearTempData before and after.
    /// </summary>
    public static class GlobalGenerator
    {
        /// <summary>
        /// Filled by reloadAllTemplates and null until then; GetSuitableTemplate iterates it.
        /// </summary>
        static List<RoomTemplate> allTemplates;

        /// <summary>
        /// Rebuilds the template list from every file in the rooms subfolder of roomdirectory,
        /// defaulting to the folder of the running assembly; the path is joined with backslash
        /// separators.
        /// </summary>
        public static void reloadAllTemplates(string roomdirectory = null)
        {
            allTemplates = new List<RoomTemplate>();
            if (roomdirectory is null)
            {
                roomdirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
            // Directory.GetFiles throws when the folder does not exist; every file found is tried,
            // whatever its extension.
            foreach (var roomPath in Directory.GetFiles(roomdirectory + "\\rooms\\"))
            {
                FileStream stream = null;
                XmlSerializer serializer = new XmlSerializer(typeof(RoomTemplate));
                RoomTemplate template;
                try
                {
                    stream = File.OpenRead(roomPath);
                    // DTD content is ignored and no resolver is set, so parsing fetches no
                    // external resources.
                    var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null });
                    template = (RoomTemplate)serializer.Deserialize(reader);
                    stream.Close();
                }
                catch
                {
                    // A file that fails to open or deserialize is closed if it was opened,
                    // reported on the console and skipped, so one bad file does not stop the load.
                    stream?.Close();
                    Console.WriteLine($"The Room Template {roomPath} could not be loaded");
                    continue;
                }
                // Only templates that deserialized reach DisassembleLayers and join the list.
                template.DisassembleLayers();
                allTemplates.Add(template);
            }

        }

        /// <summary>
        /// Builds nbGrids grids in order and links each to the one before it; after each grid its
        /// final room gets forceLock, which LockFinalRoom acts on. Indexing mapGridList by i - 1
        /// and i assumes the list was empty before this call, which ClearTempData provides.
        /// </summary>
        public static void Generate(int nbGrids = 1, int nbRoomsPerGrid = 32)
        {
            for (int i = 0; i < nbGrids; i++)
            {
                var map = GenerateMapGrid(nbRoomsPerGrid);
                if (i > 0)
                {
                    TieMapsTogether(MapGrid.mapGridList[i - 1], MapGrid.mapGridList[i]);
                }
                (map.FinalRoom as RoomContainer).forceLock = true;
            }

        }

        public static void TieMapsTogether(MapGrid previousMap, MapGrid newMap)
        {
            // Set before any link is tried, so the previous final room is a boss room even if the
            // call then throws.
            previousMap.FinalRoom.BossRoom = true;
            var previousMapRoom = previousMap.FinalRoom as RoomContainer;
            var newMapRoom = newMap.FirstRoom as RoomContainer;
            if (previousMapRoom is null || newMapRoom is null)
            {
                throw new Exception($"COULDNT LINK MAP {previousMap.gridId} with {newMap.gridId}, one or the two rooms were null");
            }
            // Tries bottom-to-top, top-to-bottom, left-to-right, then right-to-left, and uses the
            // first pair where both sides are free. Locations stay three-part, so the link crosses
            // grids and SetLevelTransitions later sees a different gridId on that side.
            if (previousMapRoom.AttachedRoomBottom is null && newMapRoom.AttachedRoomTop is null)
            {
                previousMapRoom.AttachedRoomBottom = newMapRoom.location;
                newMapRoom.AttachedRoomTop = previousMapRoom.location;
            }
            else if (previousMapRoom.AttachedRoomTop is null && newMapRoom.AttachedRoomBottom is null)
            {

                previousMapRoom.AttachedRoomTop = newMapRoom.location;
                newMapRoom.AttachedRoomBottom = previousMapRoom.location;
            }
            else if (previousMapRoom.AttachedRoomLeft is null && newMapRoom.AttachedRoomRight is null)
            {

                previousMapRoom.AttachedRoomLeft = newMapRoom.location;
                newMapRoom.AttachedRoomRight = previousMapRoom.location;
            }
            else if (previousMapRoom.AttachedRoomRight is null && newMapRoom.AttachedRoomLeft is null)
            {
                previousMapRoom.AttachedRoomRight = newMapRoom.location;
                newMapRoom.AttachedRoomLeft = previousMapRoom.location;
            }
            else
            {
                throw new Exception($"COULDNT LINK MAP {previousMap.gridId} with {newMap.gridId}");
            }
        }

        /// <summary>
        /// Creates and registers a new grid, then lets one Mouse walk fill it.
        /// </summary>
        static MapGrid GenerateMapGrid(int _nbRooms)
        {
            MapGrid map = new MapGrid();
            int nbRooms = _nbRooms;
            if (_nbRooms is -1)
            {
                // Worked example: grid 3 gets 3 * 6 + 12 = 30 new rooms. gridId is already set
                // because the MapGrid constructor ran above.
                nbRooms = map.gridId * 6 + 12;
            }
            // The walk runs entirely inside the Mouse constructor; the object itself is discarded.
            new Mouse(nbRooms, map);
            return map;

        }

        /// <summary>
        /// Visits grids in list order and each grid's rooms in dictionary order. A room's template
        /// is chosen while its own links are still three-part, because GetSuitableTemplate parses
        /// them through MapGrid.getRoom; rooms already visited constrain later neighbours by their
        /// signatures.
        /// </summary>
        public static RoomContainer[] PatchRooms()
        {
            List<RoomContainer> rooms = new List<RoomContainer>();
            foreach (var mapGrid in MapGrid.mapGridList)
            {
                foreach (RoomContainer room in mapGrid.grid.Values)
                {
                    // The level text is the one-based grid number, so grid 0 rooms get "1";
                    // AssignRandomLevel translates it at export.
                    RoomPrototype prototype = new RoomPrototype(GetSuitableTemplate(room), (mapGrid.gridId + 1).ToString());
                    room.AddPrototype(prototype);
                    room.gridId = mapGrid.gridId;
                    rooms.Add(room);
                    // For each side, a link keeps its three-part form in the _3d field and is then
                    // flattened, while a missing link has its border walled up. RemoveDoor writes
                    // into the prototype, so this must follow AddPrototype.
                    if (!String.IsNullOrWhiteSpace(room.AttachedRoomLeft))
                    {
                        room.AttachedRoomLeft_3d = room.AttachedRoomLeft;
                        room.AttachedRoomLeft = flattenLocation(room.AttachedRoomLeft);
                    }
                    else
                    {
                        room.RemoveDoor("LEFT");
                    }
                    if (!String.IsNullOrWhiteSpace(room.AttachedRoomRight))
                    {
                        room.AttachedRoomRight_3d = room.AttachedRoomRight;
                        room.AttachedRoomRight = flattenLocation(room.AttachedRoomRight);
                    }
                    else
                    {
                        room.RemoveDoor("RIGHT");
                    }
                    if (!String.IsNullOrWhiteSpace(room.AttachedRoomTop))
                    {
                        room.AttachedRoomTop_3d = room.AttachedRoomTop;
                        room.AttachedRoomTop = flattenLocation(room.AttachedRoomTop);
                    }
                    else
                    {
                        room.RemoveDoor("TOP");
                    }
                    if (!String.IsNullOrWhiteSpace(room.AttachedRoomBottom))
                    {
                        room.AttachedRoomBottom_3d = room.AttachedRoomBottom;
                        room.AttachedRoomBottom = flattenLocation(room.AttachedRoomBottom);
                    }
                    else
                    {
                        room.RemoveDoor("BOTTOM");
                    }
                    // The grid dictionary keeps three-part keys, so lookups through location_3d
                    // still work after location is flattened.
                    if (!String.IsNullOrWhiteSpace(room.location))
                    {
                        room.location_3d = room.location;
                        room.location = flattenLocation(room.location);
                    }

                }
            }
            return rooms.ToArray();
        }

        /// <summary>
        /// Filters allTemplates against the four neighbours and picks one match at random. A linked
        /// side whose neighbour has no prototype yet only rules out the signature "0:0"; a side
        /// whose neighbour has a prototype must match that neighbour's opposite signature exactly;
        /// an unlinked side imposes nothing. Throws when no template fits.
        /// </summary>
        public static RoomTemplate GetSuitableTemplate(RoomContainer container)
        {
            RoomTemplate template = null;
            List<RoomTemplate> compatibleTemplates = new List<RoomTemplate>();
            // getRoom returns null for a missing link, and the cast with ?. yields a null
            // prototype for neighbours not yet patched.
            RoomPrototype left = (MapGrid.getRoom(container.AttachedRoomLeft) as RoomContainer)?.prototype;
            RoomPrototype right = (MapGrid.getRoom(container.AttachedRoomRight) as RoomContainer)?.prototype;
            RoomPrototype top = (MapGrid.getRoom(container.AttachedRoomTop) as RoomContainer)?.prototype;
            RoomPrototype bottom = (MapGrid.getRoom(container.AttachedRoomBottom) as RoomContainer)?.prototype;
            foreach (var roomTemplate in allTemplates)
            {
                if (!(container.AttachedRoomLeft is null) && left is null && roomTemplate.SignatureLeft == "0:0")
                {
                    continue;
                }
                // Worked example: if the left neighbour's SignatureRight is "2:3", only templates
                // whose SignatureLeft is exactly "2:3" pass this check.
                if (!(container.AttachedRoomLeft is null) && !(left is null) && left.SignatureRight != roomTemplate.SignatureLeft)
                {
                    continue;
                }
                if (!(container.AttachedRoomRight is null) && right is null && roomTemplate.SignatureRight == "0:0")
                {
                    continue;
                }
                if (!(container.AttachedRoomRight is null) && !(right is null) && right.SignatureLeft != roomTemplate.SignatureRight)
                {
                    continue;
                }
                if (!(container.AttachedRoomTop is null) && top is null && roomTemplate.SignatureTop == "0:0")
                {
                    continue;
                }

                if (!(container.AttachedRoomTop is null) && !(top is null) && top.SignatureBottom != roomTemplate.SignatureTop)
                {
                    continue;
                }

                if (!(container.AttachedRoomBottom is null) && bottom is null && roomTemplate.SignatureBottom == "0:0")
                {
                    continue;
                }

                if (!(container.AttachedRoomBottom is null) && !(bottom is null) && bottom.SignatureTop != roomTemplate.SignatureBottom)
                {
                    continue;
                }
                compatibleTemplates.Add(roomTemplate);
            }
            if (compatibleTemplates.Count != 0)
            {
                // Next(Count) returns 0 to Count - 1, so each compatible template has the same
                // chance.
                template = compatibleTemplates[Generator.RND.Next(compatibleTemplates.Count)];
            }

            if (template is null)
            {
                // The message lists the linked sides and the signatures patched neighbours demand;
                // an unpatched or missing side shows as empty between the bars.
                string doorsRequired = "Doors required:" +
                    ((!(container.AttachedRoomLeft is null)) ? "Left," : "") +
                    ((!(container.AttachedRoomRight is null)) ? "Right," : "") +
                    ((!(container.AttachedRoomTop is null)) ? "Top," : "") +
                    ((!(container.AttachedRoomBottom is null)) ? "Bottom" : "");
                string signReq = "SignaturesLRTB required:" + left?.SignatureRight + "|" +
                    right?.SignatureLeft + "|" +
                    top?.SignatureBottom + "|" +
                    bottom?.SignatureTop;

                throw new Exception("Could not find template room configuration " + doorsRequired + " " + signReq);
            }

            return template;
        }

        /// <summary>
        /// Turns "x,y,gridId" into a two-part location by shifting both coordinates by gridId *
        /// 1000, giving each grid its own coordinate range. A two-part string comes back unchanged.
        /// </summary>
        public static string flattenLocation(string _location)
        {
            var splittedLocation = _location.Split(',');
            if (splittedLocation.Length == 2)
            {
                return _location;
            }
            var horizontal = Convert.ToInt32(splittedLocation[0]);
            var vertical = Convert.ToInt32(splittedLocation[1]);
            var mapNumber = Convert.ToInt32(splittedLocation[2]);

            // Worked example: "3,-2,2" gives 3 + 2000 and -2 + 2000, so "2003,1998"; grid 0
            // coordinates stay as they are.
            return $"{horizontal + (mapNumber) * 1000},{vertical + (mapNumber) * 1000}";
        }
        /// <summary>
        /// The next MapGrid created recreates the list and gets gridId 0.
        /// </summary>
        public static void ClearTempData()
        {
            MapGrid.mapGridList = null;
        }
    }

    /// <summary>
    /// Random walker that carves one grid: each step moves one cell in a random direction, creates
    /// a room on an empty cell and links the two cells both ways.
    /// </summary>
    public class Mouse
    {
        private int lifespan;
        private int xPos;
        private int yPos;
        private MapGrid grid;
        /// <summary>
        /// Seeded from the clock, separately from Generator.RND, so seeding Generator.RND alone
        /// does not repeat a layout. One generator serves every walker: walkers made within one
        /// clock tick would otherwise share a seed and walk the same path.
        /// </summary>
        private static Random rnd = new Random((int)DateTime.Now.Ticks);
        /// <summary>
        /// Set by each Move helper so AttachRooms knows which pair of sides to link; NONE only
        /// before the first step.
        /// </summary>
        MouseDirection LastDirection = MouseDirection.NONE;

        /// <summary>
        /// Places the starting room, then walks until nbRooms new rooms exist, so the grid ends
        /// with nbRooms + 1 rooms, for example 13 for grid 0.
        /// </summary>
        public Mouse(int nbRooms, MapGrid targetGrid, int startxPos = 0, int startyPos = 0)
        {
            grid = targetGrid;
            lifespan = nbRooms;
            xPos = startxPos;
            yPos = startyPos;
            grid.AddNewRoom(new RoomContainer(), xPos, yPos);

            while (lifespan > 0)
            {
                Move();
            }
        }


        public void Move()
        {
            // The cell being left; it holds a room, since the walker only stands on cells where
            // one was added.
            var prevRoom = (RoomContainer)grid.getRoom(xPos, yPos);
            // Next(0, 4) returns 0 to 3, LEFT to DOWN, which is cast straight to MouseDirection.
            MouseDirection selectedMoveDir = (MouseDirection)rnd.Next(0, 4);
            switch (selectedMoveDir)
            {
                case MouseDirection.LEFT:
                    MoveLeft();
                    break;
                case MouseDirection.RIGHT:
                    MoveRight();
                    break;
                case MouseDirection.UP:
                    MoveUp();
                    break;
                case MouseDirection.DOWN:
                    MoveDown();
                    break;
                default:
                    break;
            }

            var currentRoom = grid.getRoom(xPos, yPos);
            // Only a new cell costs lifespan; stepping onto an existing room still links the two
            // rooms below, which can close loops.
            if (currentRoom is null)
            {
                lifespan--;
                currentRoom = new RoomContainer();
                grid.AddNewRoom(currentRoom, xPos, yPos);
            }

            AttachRooms(prevRoom, (RoomContainer)currentRoom);
        }

        void MoveLeft()
        {
            xPos -= 1;
            LastDirection = MouseDirection.LEFT;
        }
        void MoveRight()
        {
            xPos += 1;
            LastDirection = MouseDirection.RIGHT;
        }
        void MoveUp()
        {
            yPos -= 1;
            LastDirection = MouseDirection.UP;
        }
        void MoveDown()
        {
            yPos += 1;
            LastDirection = MouseDirection.DOWN;
        }

        /// <summary>
        /// Writes the current cell into prevRoom's side facing the move and the previous cell into
        /// currentRoom's opposite side. Worked example: moving LEFT from 0,0 in grid 2 sets
        /// prevRoom.AttachedRoomLeft to "-1,0,2" and currentRoom.AttachedRoomRight to "0,0,2".
        /// Repeating a step rewrites the same values.
        /// </summary>
        void AttachRooms(RoomContainer prevRoom, RoomContainer currentRoom)
        {
            switch (LastDirection)
            {
                case MouseDirection.LEFT:
                    prevRoom.AttachedRoomLeft = xPos + "," + yPos + "," + grid.gridId;
                    currentRoom.AttachedRoomRight = (xPos + 1) + "," + yPos + "," + grid.gridId;
                    break;
                case MouseDirection.RIGHT:
                    prevRoom.AttachedRoomRight = xPos + "," + yPos + "," + grid.gridId;
                    currentRoom.AttachedRoomLeft = (xPos - 1) + "," + yPos + "," + grid.gridId;

                    break;
                case MouseDirection.UP:
                    prevRoom.AttachedRoomTop = xPos + "," + yPos + "," + grid.gridId;
                    currentRoom.AttachedRoomBottom = xPos + "," + (yPos + 1) + "," + grid.gridId;
                    break;
                case MouseDirection.DOWN:
                    prevRoom.AttachedRoomBottom = xPos + "," + yPos + "," + grid.gridId;
                    currentRoom.AttachedRoomTop = xPos + "," + (yPos - 1) + "," + grid.gridId;
                    break;
                default:
                    return;
            }
        }
    }


    /// <summary>
    /// Cell map of one floor keyed by "x,y,gridId"; each instance registers itself in the static
    /// list, so its index in mapGridList equals its gridId.
    /// </summary>
    [Serializable]
    public class MapGrid
    {
        public static List<MapGrid> mapGridList;
        public Dictionary<string, Room> grid;
        public int gridId;
        /// <summary>
        /// Rooms in the order added; FirstRoom and FinalRoom read its ends and throw on an empty
        /// grid.
        /// </summary>
        public List<Room> history;
        public int? MaxLeft;
        public int? MaxRight;
        public int? MaxTop;
        public int? MaxBottom;
        public string LastRoom;
        public Room FirstRoom
        {
            get => history[0];
        }

        public Room FinalRoom
        {
            get => history[history.Count - 1];
        }

        /// <summary>
        /// Appends itself to the shared list, recreating the list after ClearTempData set it to
        /// null.
        /// </summary>
        public MapGrid()
        {
            if (mapGridList is null)
            {
                mapGridList = new List<MapGrid>();
            }
            gridId = mapGridList.Count;
            mapGridList.Add(this);

            grid = new Dictionary<string, Room>();
            history = new List<Room>();
        }

        /// <summary>
        /// Adds room at x,y, stamps its location, widens the bounds and records it in history and
        /// as LastRoom. Without coordinates it goes to 0,0 only if no room was added yet and throws
        /// otherwise; an occupied cell also throws.
        /// </summary>
        public void AddNewRoom(Room room, int? x = null, int? y = null)
        {
            if (x is null && y is null)
            {
                if (LastRoom is null)
                {
                    x = 0;
                    y = 0;
                }
                else
                {
                    throw new Exception($"Room {x},{y},{gridId} already exists");
                }
            }
            else if (grid.ContainsKey($"{x},{y},{gridId}"))
            {
                throw new Exception($"Room {x},{y},{gridId} already exists");
            }
            // MaxLeft and MaxRight track the least and greatest x, MaxTop the greatest y and
            // MaxBottom the least.
            if (MaxLeft is null || x < MaxLeft)
            {
                MaxLeft = x;
            }
            if (MaxRight is null || x > MaxRight)
            {
                MaxRight = x;
            }
            if (MaxTop is null || y > MaxTop)
            {
                MaxTop = y;
            }
            if (MaxBottom is null || y < MaxBottom)
            {
                MaxBottom = y;
            }
            var currentLocation = $"{x},{y},{gridId}";
            LastRoom = currentLocation;
            room.location = currentLocation;
            grid.Add(currentLocation, room);
            history.Add(room);
        }

        public Room getRoom(int x, int y)
        {
            return getRoom(x, y, this.gridId);
        }

        /// <summary>
        /// Returns null when the grid id is past the end of the list or the cell is empty.
        /// </summary>
        public static Room getRoom(int _x, int _y, int _gridId)
        {
            if (_gridId + 1 > mapGridList.Count)
            {
                return null;
            }
            var targetRoom = $"{_x},{_y},{_gridId}";
            var targetGrid = mapGridList[_gridId];
            if (targetGrid.grid.ContainsKey(targetRoom))
            {
                return targetGrid.grid[targetRoom];
            }
            return null;
        }
        /// <summary>
        /// Parses a three-part location; a flattened two-part string has no third field and throws
        /// here, which is why the later passes look neighbours up through the _3d fields.
        /// </summary>
        public static Room getRoom(string _location)
        {
            if (_location is null)
            {
                return null;
            }
            var splittedLocation = _location.Split(',');
            return getRoom(Convert.ToInt32(splittedLocation[0]), Convert.ToInt32(splittedLocation[1]), Convert.ToInt32(splittedLocation[2]));
        }
    }

    /// <summary>
    /// Common fields for cells and prototypes: location is the three-part grid key until PatchRooms
    /// copies it into location_3d and flattens it.
    /// </summary>
    [Serializable]
    public abstract class Room
    {
        public string location_3d;
        public string location = "1,1";
        public bool BossRoom;

    }
    /// <summary>
    /// Grid cell holding links to neighbours by location, the chosen prototype and the passes that
    /// rewrite its tiles before export.
    /// </summary>
    [Serializable]
    public class RoomContainer : Room
    {
        public RoomPrototype prototype;
        /// <summary>
        /// Copied from the owning grid in PatchRooms; 0 before that.
        /// </summary>
        public int gridId;
        /// <summary>
        /// Set on each grid's final room by Generate; LockFinalRoom does nothing without it.
        /// </summary>
        public bool forceLock;
        public string AttachedRoomLeft;
        public string AttachedRoomRight;
        public string AttachedRoomTop;
        public string AttachedRoomBottom;
        /// <summary>
        /// Three-part copies saved by PatchRooms before flattening; later passes resolve neighbours
        /// through these, and null means no link on that side.
        /// </summary>
        public string AttachedRoomLeft_3d;
        public string AttachedRoomRight_3d;
        public string AttachedRoomTop_3d;
        public string AttachedRoomBottom_3d;

        /// <summary>
        /// These forward to the prototype and read null until AddPrototype runs.
        /// </summary>
        byte[,] rasterizedRoom => prototype?.rasterizedRoom;
        public string level => prototype?.level;
        public string SignatureLeft => prototype?.SignatureLeft;
        public string SignatureRight => prototype?.SignatureRight;
        public string SignatureTop => prototype?.SignatureTop;
        public string SignatureBottom => prototype?.SignatureBottom;
        public RoomContainer(RoomPrototype _prototype = null)
        {
            prototype = _prototype;
        }

        public void AddPrototype(RoomPrototype _prototype)
        {
            this.prototype = _prototype;
        }

        /// <summary>
        /// Fills one border line of the 16 by 14 array, indexed [x, y], with 1: LEFT is x = 0,
        /// RIGHT x = 15, TOP y = 0, BOTTOM y = 13. Any other string changes nothing.
        /// </summary>
        public void RemoveDoor(string wall)
        {
            if (wall == "LEFT")
            {
                for (int i = 0; i < 14; i++)
                {
                    prototype.rasterizedRoom[0, i] = 1;
                }
            }
            if (wall == "RIGHT")
            {
                for (int i = 0; i < 14; i++)
                {
                    prototype.rasterizedRoom[15, i] = 1;
                }
            }
            if (wall == "TOP")
            {
                for (int i = 0; i < 16; i++)
                {
                    prototype.rasterizedRoom[i, 0] = 1;
                }
            }
            if (wall == "BOTTOM")
            {
                for (int i = 0; i < 16; i++)
                {
                    prototype.rasterizedRoom[i, 13] = 1;
                }
            }
        }
        /// <summary>
        /// Lines are location, translated level, the top, left, right and bottom links, the room
        /// name, then 14 tile lines for y = 0 to 13 with 16 comma-separated values each. A missing
        /// link exports as an empty line, since String.Join writes null as empty.
        /// </summary>
        public string ExportText()
        {
            var lines = new List<string>();
            lines.Add(location);
            lines.Add(AssignRandomLevel(level));
            lines.Add(AttachedRoomTop);
            lines.Add(AttachedRoomLeft);
            lines.Add(AttachedRoomRight);
            lines.Add(AttachedRoomBottom);
            lines.Add(prototype.roomName);
            for (int i = 0; i < 14; i++)
            {
                lines.Add(String.Join(",", rasterizedRoom.SliceColumn(i).Select(it => it.ToString())));
            }
            return String.Join("\n", lines);
        }

        /// <summary>
        /// Parses the level and swaps it for the value chosen for that layer; a number with no
        /// entry is returned as given. Worked example: level "2" returns 2, 9 or 12, whichever
        /// RandomizeLevelDico picked.
        /// </summary>
        public String AssignRandomLevel(string level)
        {
            var intLevel = Convert.ToInt32(level);
            if (Generator.randLayerLevelTranslatorDico.ContainsKey(intLevel))
            {
                return Generator.randLayerLevelTranslatorDico[intLevel].ToString();
            }
            return level;
        }

        /// <summary>
        /// Reads the grid id from the third field of location_3d and replaces every tile 15 with
        /// that grid's boss tile: 14 for grid 0, 21 and 22 for grids 1 and 2, 23 for grids 3 to 5.
        /// Grid 5 also renames the room FINALBOSS, which SetFinalBoss looks for in neighbours.
        /// </summary>
        public void SetBoss()
        {
            var gridID = Convert.ToByte(location_3d.Split(',')[2]);
            byte bossTile = 0;
            switch (gridID)
            {
                case 0:
                    bossTile = 14;
                    break;
                case 1:
                    bossTile = 21;
                    break;
                case 2:
                    bossTile = 22;
                    break;
                case 3:
                    bossTile = 23;
                    break;
                case 4:
                    bossTile = 23;
                    break;
                case 5:
                    bossTile = 23;
                    prototype.overrideRoomName = "FINALBOSS";
                    break;
                // For any other grid id, bossTile stays 0 and tile 15 is simply cleared.
                default:
                    break;
            }

            // Scans the whole array, first index x from 0 to 15, second y from 0 to 13.
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 14; j++)
                {
                    if (prototype.rasterizedRoom[i, j] == 15)
                    {
                        prototype.rasterizedRoom[i, j] = bossTile;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every tile 15 with 0; boss rooms have none left because SetBoss ran first.
        /// </summary>
        public void RemovePlayer()
        {
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 14; j++)
                {
                    if (prototype.rasterizedRoom[i, j] == 15)
                    {
                        prototype.rasterizedRoom[i, j] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// For each linked side whose neighbour belongs to another grid, rewrites that border line:
        /// 7 becomes 18 and 19 becomes 20, other values stay. Top and bottom lines hold 16 cells,
        /// left and right 14.
        /// </summary>
        public void SetLevelTransitions()
        {
            if (AttachedRoomTop_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomTop_3d);
                // The neighbour is found by the three-part location PatchRooms saved; its gridId
                // was set in the same pass.
                if (this.gridId != target.gridId)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (prototype.rasterizedRoom[i, 0] == 7)
                        {
                            prototype.rasterizedRoom[i, 0] = 18;
                        }
                        else if (prototype.rasterizedRoom[i, 0] == 19)
                        {
                            prototype.rasterizedRoom[i, 0] = 20;
                        }
                    }
                }
            }
            if (AttachedRoomBottom_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomBottom_3d);
                if (this.gridId != target.gridId)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (prototype.rasterizedRoom[i, 13] == 7)
                        {
                            prototype.rasterizedRoom[i, 13] = 18;
                        }
                        else if (prototype.rasterizedRoom[i, 13] == 19)
                        {
                            prototype.rasterizedRoom[i, 13] = 20;
                        }
                    }
                }
            }
            if (AttachedRoomLeft_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomLeft_3d);
                if (this.gridId != target.gridId)
                {
                    for (int i = 0; i < 14; i++)
                    {
                        if (prototype.rasterizedRoom[0, i] == 7)
                        {
                            prototype.rasterizedRoom[0, i] = 18;
                        }
                        else if (prototype.rasterizedRoom[0, i] == 19)
                        {
                            prototype.rasterizedRoom[0, i] = 20;
                        }
                    }
                }
            }
            if (AttachedRoomRight_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomRight_3d);
                if (this.gridId != target.gridId)
                {
                    for (int i = 0; i < 14; i++)
                    {
                        if (prototype.rasterizedRoom[15, i] == 7)
                        {
                            prototype.rasterizedRoom[15, i] = 18;
                        }
                        else if (prototype.rasterizedRoom[15, i] == 19)
                        {
                            prototype.rasterizedRoom[15, i] = 20;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same border rewrite as SetLevelTransitions, applied to sides whose neighbour is named
        /// FINALBOSS; roomName returns the override, so this must follow SetBoss.
        /// </summary>
        public void SetFinalBoss()
        {
            if (AttachedRoomTop_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomTop_3d);
                if (target.prototype?.roomName == "FINALBOSS")
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (prototype.rasterizedRoom[i, 0] == 7)
                        {
                            prototype.rasterizedRoom[i, 0] = 18;
                        }
                        else if (prototype.rasterizedRoom[i, 0] == 19)
                        {
                            prototype.rasterizedRoom[i, 0] = 20;
                        }
                    }
                }
            }
            if (AttachedRoomBottom_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomBottom_3d);
                if (target.prototype?.roomName == "FINALBOSS")
                {
                    for (int i = 0; i < 16; i++)
                    {
                        if (prototype.rasterizedRoom[i, 13] == 7)
                        {
                            prototype.rasterizedRoom[i, 13] = 18;
                        }
                        else if (prototype.rasterizedRoom[i, 13] == 19)
                        {
                            prototype.rasterizedRoom[i, 13] = 20;
                        }
                    }
                }
            }
            if (AttachedRoomLeft_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomLeft_3d);
                if (target.prototype?.roomName == "FINALBOSS")
                {
                    for (int i = 0; i < 14; i++)
                    {
                        if (prototype.rasterizedRoom[0, i] == 7)
                        {
                            prototype.rasterizedRoom[0, i] = 18;
                        }
                        else if (prototype.rasterizedRoom[0, i] == 19)
                        {
                            prototype.rasterizedRoom[0, i] = 20;
                        }
                    }
                }
            }
            if (AttachedRoomRight_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomRight_3d);
                if (target.prototype?.roomName == "FINALBOSS")
                {
                    for (int i = 0; i < 14; i++)
                    {
                        if (prototype.rasterizedRoom[15, i] == 7)
                        {
                            prototype.rasterizedRoom[15, i] = 18;
                        }
                        else if (prototype.rasterizedRoom[15, i] == 19)
                        {
                            prototype.rasterizedRoom[15, i] = 20;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts linked sides from the flattened fields; a room with exactly one link gets the
        /// SHOP name. A final room tied to the next grid has its walk link plus the tie link, so
        /// its FINALBOSS name is not replaced here.
        /// </summary>
        internal void SetShops()
        {
            var linkCount = 0;
            if (!string.IsNullOrEmpty(AttachedRoomTop)) linkCount++;
            if (!string.IsNullOrEmpty(AttachedRoomBottom)) linkCount++;
            if (!string.IsNullOrEmpty(AttachedRoomLeft)) linkCount++;
            if (!string.IsNullOrEmpty(AttachedRoomRight)) linkCount++;
            if (linkCount == 1)
            {
                prototype.overrideRoomName = "SHOP";
            }
        }

        /// <summary>
        /// Turns every 7 into 19 and every 18 into 20 across the whole room.
        /// </summary>
        internal void LockFinalRoom()
        {
            if (!forceLock)
            {
                return;
            }
            for (int i = 0; i < 16; i++)
            {
                for (int j = 0; j < 14; j++)
                {
                    var currentTileValue = prototype.rasterizedRoom[i, j];
                    // The value is read once per cell, so a 7 just made 19 is not tested again
                    // against 18 in the same visit.
                    if (currentTileValue == 7)
                    {
                        prototype.rasterizedRoom[i, j] = 19;
                    }
                    if (currentTileValue == 18)
                    {
                        prototype.rasterizedRoom[i, j] = 20;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false on the first linked side whose signature differs from the neighbour's
        /// opposite one; this rechecks sides that GetSuitableTemplate only tested against "0:0"
        /// when the neighbour was still unpatched.
        /// </summary>
        internal bool Validate()
        {
            if (AttachedRoomBottom_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomBottom_3d);
                if (SignatureBottom != target.SignatureTop)
                {
                    return false;
                }
            }
            if (AttachedRoomTop_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomTop_3d);
                if (SignatureTop != target.SignatureBottom)
                {
                    return false;
                }
            }
            if (AttachedRoomLeft_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomLeft_3d);
                if (SignatureLeft != target.SignatureRight)
                {
                    return false;
                }
            }
            if (AttachedRoomRight_3d != null)
            {
                var target = (RoomContainer)MapGrid.getRoom(AttachedRoomRight_3d);
                if (SignatureRight != target.SignatureLeft)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// A template instantiated for one layer; its tile array comes from the template rasterized for
    /// the level text, and the later passes rewrite that array in place.
    /// </summary>
    [Serializable]
    public class RoomPrototype : Room
    {
        public byte[,] rasterizedRoom;
        public string level;

        public RoomTemplate template;

        public string overrideRoomName;
        public string SignatureLeft => template?.SignatureLeft;
        public string SignatureRight => template?.SignatureRight;
        public string SignatureTop => template?.SignatureTop;
        public string SignatureBottom => template?.SignatureBottom;

        /// <summary>
        /// The override, set to SHOP or FINALBOSS by the passes, wins over the template's name.
        /// </summary>
        public string roomName
        {
            get => overrideRoomName != null ? overrideRoomName : template.roomName;
        }

        public RoomPrototype(RoomTemplate _template, string _level)
        {
            template = _template;
            level = _level;
            rasterizedRoom = template.Rasterize(level);

        }
    }
}
