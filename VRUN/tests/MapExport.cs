using System.Linq;
using Xunit;

namespace VRUN.Tests
{
    /// <summary>Reads a map export (also linked into vrun_MapGen's tests, whose designer writes the same format).</summary>
    static class MapExport
    {
        /// <summary>Each room is 21 lines: location, level, top, left, right, bottom links, name, 14 rows.</summary>
        public static string[][] Rooms(string export)
        {
            var lines = export.Split('\n');
            Assert.Equal(0, lines.Length % 21);
            return Enumerable.Range(0, lines.Length / 21).Select(i => lines.Skip(21 * i).Take(21).ToArray()).ToArray();
        }

        /// <summary>Where the doors (any tile but wall 1) are along one edge: side 2 top, 3 left, 4 right, 5 bottom.</summary>
        static int[] Doors(string[] room, int side)
        {
            var rows = room.Skip(7).Select(r => r.Split(',')).ToArray();
            var edge = side == 2 ? rows[0] : side == 5 ? rows[13] : rows.Select(r => r[side == 3 ? 0 : 15]).ToArray();
            return edge.Select((tile, i) => tile == "1" ? -1 : i).Where(i => i >= 0).ToArray();
        }

        /// <summary>
        /// Seven grids of 13 to 49 rooms (each grid its own level); every link leads to another
        /// room that links back, and both facing edges have their doors at the same places.
        /// </summary>
        public static void AssertSevenLinkedGrids(string export)
        {
            var rooms = Rooms(export).ToDictionary(r => r[0]);
            Assert.Equal(7 * 13 + 6 * 21, rooms.Count);
            Assert.Equal(7, rooms.Values.Select(r => r[1]).Distinct().Count());
            foreach (var room in rooms.Values)
            {
                Assert.All(room.Skip(7), row => Assert.Equal(16, row.Split(',').Length));
                // Side lines 2 to 5 are top, left, right, bottom; 7 - side is the facing side.
                for (int side = 2; side <= 5; side++)
                {
                    if (room[side] == "") continue;
                    var other = rooms[room[side]];
                    Assert.NotEqual(room[0], room[side]);
                    Assert.Equal(room[0], other[7 - side]);
                    Assert.NotEmpty(Doors(room, side));
                    Assert.Equal(Doors(room, side), Doors(other, 7 - side));
                }
            }
        }
    }
}
