/*
 * Checks how the generator picks a template for a new room. LoadTemplates saves rooms that differ
 * in their left door signature and reloads them. LinkedRoom builds a two-room grid whose new room
 * is attached on its left to cell 0,0. GetSuitableTemplate must then return a template whose left
 * side agrees with that neighbour. Dispose clears the generator's grids after each test.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace VRUN.Tests
{
    public class GeneratorTests : IDisposable
    {
        // A generation starts with no grids, as after the program's own ClearTempData.
        public void Dispose() => GlobalGenerator.ClearTempData();

        /// <summary>Loads templates with the given left signatures, written as the designer saves them.</summary>
        static void LoadTemplates(params string[] leftSignatures)
        {
            // Deleting the shipped crossroads room leaves only the templates written here to
            // choose from.
            VRUN_Core.currentDir = Designer.NewStartFolder();
            File.Delete(Designer.RoomFile("vrun_crossroads"));
            foreach (var left in leftSignatures)
            {
                var template = new RoomTemplate { SignatureLeft = left, roomName = left };
                template.layers["BASE"] = new RoomLayer();
                template.AssembleLayers();
                // ':' is not kept in file names, so "5:4" is saved as t_5-4.xml.
                using (var file = File.Create(Designer.RoomFile("t_" + left.Replace(':', '-'))))
                    new XmlSerializer(typeof(RoomTemplate)).Serialize(file, template);
            }
            GlobalGenerator.reloadAllTemplates();
        }

        /// <summary>A room at 1,0 linked on its left to a room at 0,0, with the given template or none yet.</summary>
        static RoomContainer LinkedRoom(RoomTemplate leftNeighbour)
        {
            GlobalGenerator.ClearTempData();
            var grid = new MapGrid();
            // A null template stands for a neighbour that is not placed yet.
            var left = new RoomContainer(leftNeighbour == null ? null : new RoomPrototype(leftNeighbour, "1"));
            var room = new RoomContainer();
            grid.AddNewRoom(left, 0, 0);
            grid.AddNewRoom(room, 1, 0);
            room.AttachedRoomLeft = "0,0,0";
            return room;
        }

        [Fact]
        public void SuitableTemplate_RefusesNoDoorTowardUnplacedNeighbour_MatchesPlacedOne()
        {
            // With no placed neighbour, 0:0 (no door) is never chosen, so all ten tries return
            // 5:4. A neighbour whose right side is 0:0 makes 0:0 the match. The 10:3 case has no
            // matching template, so it throws a message naming the required door and signatures.
            LoadTemplates("0:0", "5:4");
            for (int i = 0; i < 10; i++)
                Assert.Equal("5:4", GlobalGenerator.GetSuitableTemplate(LinkedRoom(null)).SignatureLeft);

            var neighbour = new RoomTemplate { SignatureRight = "0:0" };
            neighbour.layers["BASE"] = new RoomLayer();
            Assert.Equal("0:0", GlobalGenerator.GetSuitableTemplate(LinkedRoom(neighbour)).SignatureLeft);

            neighbour.SignatureRight = "10:3";
            var e = Assert.Throws<Exception>(() => GlobalGenerator.GetSuitableTemplate(LinkedRoom(neighbour)));
            Assert.Equal("Could not find template room configuration Doors required:Left, SignaturesLRTB required:10:3|||", e.Message);
        }

        [Fact]
        public void ReloadTemplates_ReportsAndSkipsAFileThatIsNoTemplate()
        {
            LoadTemplates("5:4");
            // A file that does not deserialize as a template gives exactly one message and leaves
            // the valid template usable.
            File.WriteAllText(Designer.RoomFile("bad"), "<nope/>");
            var messages = Designer.Messages(() => GlobalGenerator.reloadAllTemplates());
            Assert.Single(messages);
            Assert.EndsWith("bad.xml could not be loaded", messages[0]);
            Assert.Equal("5:4", GlobalGenerator.GetSuitableTemplate(LinkedRoom(null)).SignatureLeft);
        }
    }
}
