/*
 * Tests the map generator through its shared static state: each test saves its own templates with
 * XmlSerializer or places rooms in fresh MapGrid objects by hand. It then checks template
 * matching, reloading, flattening, grid tying, boss, transition, shop and lock tiles, and a whole
 * export. Tests run one at a time because templates and grids are static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VRUN.Tests
{
    /// <summary>
    /// xUnit disposes one instance per test, so each test starts with no grids and its first
    /// MapGrid gets gridId 0, which the expected location strings rely on.
    /// </summary>
    public class GeneratorTests : IDisposable
    {
        // A generation starts with no grids, as after the program's own ClearTempData.
        public void Dispose() => GlobalGenerator.ClearTempData();

        static string NewFolder()
        {
            // A GUID name keeps each run's files apart.
            string dir = Path.Combine(Path.GetTempPath(), "vrun-lib-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "rooms"));
            return dir;
        }

        /// <summary>A template whose BASE layer has the given edges and tile 15 at 8,7; side order is left, right, top, bottom.</summary>
        static RoomTemplate Template(string left = "0:0", string right = "0:0", string top = "0:0", string bottom = "0:0")
        {
            var template = new RoomTemplate { SignatureLeft = left, SignatureRight = right, SignatureTop = top, SignatureBottom = bottom, roomName = "t" };
            template.layers["BASE"] = new RoomLayer();
            var grid = template.layers["BASE"].roomGrid;
            // Tile 7 rings the 16 by 14 grid, indexed x then y; later edge checks expect it to
            // stay 7.
            for (int x = 0; x < 16; x++) { grid[x, 0] = 7; grid[x, 13] = 7; }
            for (int y = 0; y < 14; y++) { grid[0, y] = 7; grid[15, y] = 7; }
            grid[8, 7] = 15;
            return template;
        }

        /// <summary>A new folder whose rooms\ holds the templates, saved as the designer saves them.</summary>
        static string Folder(params RoomTemplate[] templates)
        {
            string dir = NewFolder();
            for (int i = 0; i < templates.Length; i++)
            {
                // layers is not serialized, so it is packed into the form the loader disassembles
                // back.
                templates[i].AssembleLayers();
                using (var file = File.Create(Path.Combine(dir, "rooms", "t" + i + ".xml")))
                    new XmlSerializer(typeof(RoomTemplate)).Serialize(file, templates[i]);
            }
            return dir;
        }

        /// <summary>A placed room of the given grid, at x, 0, with its prototype.</summary>
        static RoomContainer Placed(MapGrid grid, int x, RoomTemplate template = null)
        {
            var room = new RoomContainer(new RoomPrototype(template ?? Template(), (grid.gridId + 1).ToString()));
            grid.AddNewRoom(room, x, 0);
            // As PatchRooms does after choosing a template, minus flattening, so location and
            // location_3d hold the same x,y,gridId string.
            room.gridId = grid.gridId;
            room.location_3d = room.location;
            return room;
        }

        static void LinkRight(RoomContainer left, RoomContainer right)
        {
            // Both plain and _3d fields get the unflattened location, each room pointing at the
            // other.
            left.AttachedRoomRight = left.AttachedRoomRight_3d = right.location;
            right.AttachedRoomLeft = right.AttachedRoomLeft_3d = left.location;
        }

        [Fact]
        public void GenerateMap_FromShippedTemplates_WritesSevenLinkedGrids_AfterAFailedOne()
        {
            string file = Path.Combine(NewFolder(), "map.txt");
            // With no template, no room fits: the generation throws and leaves its grids.
            GlobalGenerator.reloadAllTemplates(NewFolder());
            Assert.ThrowsAny<Exception>(() => Generator.GenerateMap(file));
            // The test assembly's folder is expected to hold the shipped rooms folder.
            GlobalGenerator.reloadAllTemplates(Path.GetDirectoryName(typeof(GeneratorTests).Assembly.Location));
            // Most tries end in one; the caller just tries again.
            string map = null;
            // If all 50 tries throw, map stays null and the check below fails.
            for (int tries = 0; map == null && tries < 50; tries++)
            {
                try { map = Generator.GenerateMap(file); }
                catch (Exception) { }
            }

            Assert.Equal(map, File.ReadAllText(file));
            // The expected 217 rooms are 13 + 6 * g per grid g summed over 0 to 6, so grids left
            // by the failed call must not reach this export.
            MapExport.AssertSevenLinkedGrids(map);
        }

        [Fact]
        public void SuitableTemplate_RefusesNoDoorTowardUnplacedNeighbour_DemandsPlacedNeighboursSignature()
        {
            // Templates differ only on the left; the room's left link is the neighbour's key at
            // 0,0 of grid 0, and its unlinked sides accept anything.
            GlobalGenerator.reloadAllTemplates(Folder(Template(left: "0:0"), Template(left: "5:4"), Template(left: "10:3")));
            var grid = new MapGrid();
            var neighbour = new RoomContainer();
            grid.AddNewRoom(neighbour, 0, 0);
            var room = new RoomContainer { AttachedRoomLeft = "0,0,0" };
            grid.AddNewRoom(room, 1, 0);

            // The neighbour has no prototype yet, so only 0:0 is refused; 30 draws almost surely
            // show both others.
            var chosen = Enumerable.Range(0, 30).Select(i => GlobalGenerator.GetSuitableTemplate(room).SignatureLeft).Distinct().OrderBy(s => s);
            Assert.Equal(new[] { "10:3", "5:4" }, chosen);

            // Now the neighbour's right signature must equal the template's left.
            neighbour.AddPrototype(new RoomPrototype(Template(right: "10:3"), "1"));
            Assert.All(Enumerable.Range(0, 10), i => Assert.Equal("10:3", GlobalGenerator.GetSuitableTemplate(room).SignatureLeft));

            // No template has left 1:3, so the search fails naming Left.
            neighbour.AddPrototype(new RoomPrototype(Template(right: "1:3"), "1"));
            var e = Assert.Throws<Exception>(() => GlobalGenerator.GetSuitableTemplate(room));
            Assert.Contains("Doors required:Left,", e.Message);
        }

        [Fact]
        public void ReloadTemplates_SkipsAFileThatFailsToLoad()
        {
            string dir = Folder(Template(left: "1:3"));
            File.WriteAllText(Path.Combine(dir, "rooms", "broken.xml"), "<RoomTemplate><nope");

            var output = new StringWriter();
            // The load failure is printed, so output is captured, then restored with autoflush for
            // later tests.
            Console.SetOut(output);
            try { GlobalGenerator.reloadAllTemplates(dir); }
            finally { Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }); }

            Assert.Contains("broken.xml could not be loaded", output.ToString());
            var grid = new MapGrid();
            // An unlinked room accepts any template, so the one that loaded is the only pick.
            var room = new RoomContainer();
            grid.AddNewRoom(room, 0, 0);
            Assert.Equal("1:3", GlobalGenerator.GetSuitableTemplate(room).SignatureLeft);
        }

        [Fact]
        public void FlattenLocation_ShiftsBothAxesByGrid_LeavesTwoPartsAlone()
        {
            // Layer 2 adds 2000 to both axes: 3 becomes 2003, -2 becomes 1998.
            Assert.Equal("2003,1998", GlobalGenerator.flattenLocation("3,-2,2"));
            Assert.Equal("3,-2", GlobalGenerator.flattenLocation("3,-2,0"));
            Assert.Equal("2003,1998", GlobalGenerator.flattenLocation("2003,1998"));
        }

        [Fact]
        public void TieMapsTogether_LinksFirstFreePairInOrder_MarksBoss_ThrowsWhenNoneFree()
        {
            var first = new MapGrid();
            var a = new RoomContainer();
            first.AddNewRoom(a, 0, 0);
            var second = new MapGrid();
            var b = new RoomContainer { AttachedRoomTop = "x" };
            second.AddNewRoom(b, 0, 0);

            // One room per grid is both first and final room; bottom-to-top fails on b's taken
            // top, so a's top pairs with b's bottom.
            GlobalGenerator.TieMapsTogether(first, second);
            Assert.True(a.BossRoom);
            Assert.Equal(("0,0,1", "0,0,0"), (a.AttachedRoomTop, b.AttachedRoomBottom));

            // With a's top already tied and its other sides filled, no side pair has both ends
            // free.
            a.AttachedRoomLeft = a.AttachedRoomRight = a.AttachedRoomBottom = "x";
            b.AttachedRoomTop = "x";
            var e = Assert.Throws<Exception>(() => GlobalGenerator.TieMapsTogether(first, second));
            Assert.Equal("COULDNT LINK MAP 0 with 1", e.Message);
        }

        [Fact]
        public void SetBoss_TurnsStartIntoGridsBoss_FinalBossOnGridFive_RemovePlayerClearsStart()
        {
            var bosses = new List<byte>();
            var names = new List<string>();
            for (int g = 0; g < 7; g++)
            {
                // Each grid's only room starts with tile 15 at 8,7; g equals gridId because the
                // list starts empty.
                var room = Placed(new MapGrid(), 0);
                room.SetBoss();
                bosses.Add(room.prototype.rasterizedRoom[8, 7]);
                names.Add(room.prototype.roomName);
            }
            Assert.Equal(new byte[] { 14, 21, 22, 23, 23, 23, 0 }, bosses);
            Assert.Equal(new[] { "t", "t", "t", "t", "t", "FINALBOSS", "t" }, names);

            var other = Placed(MapGrid.mapGridList[0], 1);
            other.RemovePlayer();
            Assert.Equal(0, other.prototype.rasterizedRoom[8, 7]);
        }

        [Fact]
        public void LevelTransitionsAndFinalBossEdges_OnlyFaceOtherGridOrFinalBoss()
        {
            // a and b share grid 0 and c is on grid 1, so only b's right link crosses grids.
            var grid0 = new MapGrid();
            var grid1 = new MapGrid();
            var a = Placed(grid0, 0);
            var b = Placed(grid0, 1, Template(left: "5:4"));
            var c = Placed(grid1, 2);
            LinkRight(a, b);
            LinkRight(b, c);
            b.prototype.rasterizedRoom[15, 3] = 19;

            // Only the cross-grid edge changes: the left middle cell keeps 7, the right becomes
            // 18, and the 19 becomes 20.
            b.SetLevelTransitions();
            Assert.Equal(new byte[] { 7, 18, 20 }, new[] { b.prototype.rasterizedRoom[0, 5], b.prototype.rasterizedRoom[15, 5], b.prototype.rasterizedRoom[15, 3] });

            // b's left faces the FINALBOSS room and opens as 18; c's left neighbour b is not it,
            // so c keeps 7.
            a.prototype.overrideRoomName = "FINALBOSS";
            b.SetFinalBoss();
            Assert.Equal(18, b.prototype.rasterizedRoom[0, 5]);
            c.SetFinalBoss();
            Assert.Equal(7, c.prototype.rasterizedRoom[0, 5]);
        }

        [Fact]
        public void ShopsLocksAndValidation()
        {
            var grid = new MapGrid();
            // a and b face with 5:4 on both sides; b's right 1:3 faces c's left 10:3.
            var a = Placed(grid, 0, Template(right: "5:4"));
            var b = Placed(grid, 1, Template(left: "5:4", right: "1:3"));
            var c = Placed(grid, 2, Template(left: "10:3"));
            LinkRight(a, b);
            LinkRight(b, c);

            // a, linked on one side, is expected to become SHOP; b, linked on two, keeps its name.
            a.SetShops();
            b.SetShops();
            Assert.Equal(("SHOP", "t"), (a.prototype.roomName, b.prototype.roomName));

            a.prototype.rasterizedRoom[15, 2] = 18;
            a.LockFinalRoom();
            Assert.Equal(7, a.prototype.rasterizedRoom[15, 5]);
            // Only with forceLock, which Generate sets on each grid's final room, does the lock
            // act: 15,5 becomes 19 and 18 becomes 20.
            a.forceLock = true;
            a.LockFinalRoom();
            Assert.Equal((19, 20), (a.prototype.rasterizedRoom[15, 5], a.prototype.rasterizedRoom[15, 2]));

            // Only a has no mismatched link; the 1:3 against 10:3 pair fails both b and c.
            Assert.True(a.Validate());
            Assert.False(b.Validate());
            Assert.False(c.Validate());
        }
    }
}
