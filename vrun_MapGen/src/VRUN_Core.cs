using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace VRUN
{
    /// <summary>
    /// State shared by the designer's forms: the room being edited, the embedded forms and the
    /// tile images.
    /// </summary>
    public static class VRUN_Core
    {
        public static string version = "1.0";
        public static string currentDir = Directory.GetCurrentDirectory();

        public static VRUN_CoreForm coreForm;
        public static VRUN_LevelGridForm lgForm;
        public static VRUN_TestForm tForm;
        public static VRUN_TilesSelectorForm tsForm;

        public static RoomTemplate currentRoom = new RoomTemplate();
        public static string currentRoomDisplayLayer = "BASE";
        public static byte? CurrentTile = null;

        /// <summary>
        /// The tile art is missing: each tile value from 1 to 23 is a blank placeholder, a plain
        /// 32 by 32 square of its own colour.
        /// </summary>
        public static Dictionary<byte, Image> tileDico = Enumerable.Range(1, 23).ToDictionary(i => (byte)i, i => TilePlaceholder(i));

        public static Random RND = new Random();
        public static Dictionary<int, int> randLayerLevelTranslatorDico = new Dictionary<int, int>();

        private static Image TilePlaceholder(int tile)
        {
            var image = new Bitmap(32, 32);
            using (var g = Graphics.FromImage(image))
                g.Clear(Color.FromArgb(40 + tile * 9 % 216, 40 + tile * 67 % 216, 40 + tile * 131 % 216));
            return image;
        }

        public static string getFilenameFromRoomName(string name)
        {
            return currentDir + "\\rooms\\" + name + ".xml";
        }

        public static string getRoomNameFromFilename(string filename)
        {
            return Path.GetFileNameWithoutExtension(filename.Substring(filename.LastIndexOfAny(new[] { '\\', '/' }) + 1));
        }

        public static string GetRandomKey()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
