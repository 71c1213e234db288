using System.Drawing;

namespace Fennoro.Apps.DisplayLog
{
    public static class GraphicsExtensions
    {
        public static float GetFontHeight(this Graphics g, Font font)
        {
            return font.GetHeight(g);
        }

        /// <summary>
        /// The average width of a letter in the font.
        /// </summary>
        public static float GetFontWidth(this Graphics g, Font font)
        {
            const string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
            return g.MeasureString(letters, font).Width / letters.Length;
        }

        /// <summary>
        /// A footer parameter: its label on the first line of the bounds, its value below it.
        /// </summary>
        public static void PrintFooterParameter(this Graphics g, RectangleF bounds, Font labelFont, string label, Font valueFont, string value)
        {
            g.DrawString(label, labelFont, Brushes.Black, bounds.Location);
            g.DrawString(value ?? "", valueFont, Brushes.Black, bounds.X, bounds.Y + g.GetFontHeight(labelFont));
        }
    }
}
