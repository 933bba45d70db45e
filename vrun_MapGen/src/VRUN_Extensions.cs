using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace VRUN
{
    static class VRUN_Extensions
    {
        /// <summary>
        /// Yields array[i, column] for every first index i, so on a room grid indexed [x, y] it
        /// returns one horizontal line of tiles.
        /// </summary>
        public static IEnumerable<T> SliceColumn<T>(this T[,] array, int column)
        {
            for (int i = array.GetLowerBound(0); i <= array.GetUpperBound(0); i++)
                yield return array[i, column];
        }

        public static void SelectString(this ComboBox comboBox, string text)
        {
            comboBox.SelectedIndex = comboBox.Items.IndexOf(text);
        }

        /// <summary>
        /// Returns a copy of the image drawn at the given opacity, from 0 to 1.
        /// </summary>
        public static Image SetOpacity(this Image image, float opacity)
        {
            var result = new Bitmap(image.Width, image.Height);
            using (var attributes = new ImageAttributes())
            using (var g = Graphics.FromImage(result))
            {
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = opacity });
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }
    }
}
