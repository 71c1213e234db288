// Stand-in for the maker's graph component: the drawing that its graph controls share.
using System;
using System.Drawing;

namespace Fennoro.Components.Graphing
{
    internal static class GraphPainter
    {
        private const int GridLines = 5;

        /// <summary>
        /// Draws the back colour, the grid, the frame and the visible axes with their ticks and
        /// titles, and returns the plot area inside the axes. The x axis runs along the bottom, or
        /// down the left side when xAxisVertical is set; the y axis then runs along the other
        /// edge, and the alternate y axis faces it.
        /// </summary>
        public static RectangleF Paint(Graphics g, RectangleF bounds, Font font, Color back,
            bool frame, bool grid, Color gridColor, float gridXSpacing, float gridYSpacing,
            GraphAxis xAxis, GraphAxis yAxis, GraphAxis altYAxis, bool xAxisVertical)
        {
            float text = font.GetHeight(g);
            float left = bounds.Left + 3 * text, right = bounds.Right - (altYAxis != null && altYAxis.Visible ? 3 * text : text);
            RectangleF plot = RectangleF.FromLTRB(left, bounds.Top + text, right, bounds.Bottom - 3 * text);
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return plot;
            }

            using (Brush backBrush = new SolidBrush(back))
            {
                g.FillRectangle(backBrush, plot);
            }

            if (grid)
            {
                using (Pen gridPen = new Pen(gridColor))
                {
                    DrawGrid(g, gridPen, plot, gridXSpacing, plot.Width, true);
                    DrawGrid(g, gridPen, plot, gridYSpacing, plot.Height, false);
                }
            }

            if (frame)
            {
                g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);
            }

            // Edges: 0 bottom, 1 left, 2 right.
            DrawAxis(g, font, plot, xAxis, xAxisVertical ? 1 : 0, !xAxisVertical);
            DrawAxis(g, font, plot, yAxis, xAxisVertical ? 0 : 1, xAxisVertical);
            DrawAxis(g, font, plot, altYAxis, 2, xAxisVertical);
            return plot;
        }

        /// <summary>
        /// Grid lines every spacing pixels along one direction; a spacing below 1 means automatic,
        /// which divides the plot into equal parts.
        /// </summary>
        private static void DrawGrid(Graphics g, Pen pen, RectangleF plot, float spacing, float length, bool vertical)
        {
            float step = spacing >= 1 ? spacing : length / GridLines;
            for (float at = step; at < length; at += step)
            {
                if (vertical)
                {
                    g.DrawLine(pen, plot.Left + at, plot.Top, plot.Left + at, plot.Bottom);
                }
                else
                {
                    g.DrawLine(pen, plot.Left, plot.Bottom - at, plot.Right, plot.Bottom - at);
                }
            }
        }

        /// <summary>
        /// Tick labels from Min to Max and the title on one edge of the plot. The values grow to
        /// the right along the bottom edge, and upwards or, for a vertical x axis, downwards along
        /// a side.
        /// </summary>
        private static void DrawAxis(Graphics g, Font font, RectangleF plot, GraphAxis axis, int edge, bool downwards)
        {
            if (axis == null || !axis.Visible)
            {
                return;
            }

            float text = font.GetHeight(g);
            using (Brush brush = new SolidBrush(axis.ForeColor))
            {
                for (int i = 0; i <= GridLines; i++)
                {
                    string label = axis.Format(axis.Min + (axis.Max - axis.Min) * i / GridLines);
                    SizeF size = g.MeasureString(label, font);
                    if (edge == 0)
                    {
                        g.DrawString(label, font, brush, plot.Left + plot.Width * i / GridLines - size.Width / 2, plot.Bottom + 2);
                    }
                    else
                    {
                        float y = downwards ? plot.Top + plot.Height * i / GridLines : plot.Bottom - plot.Height * i / GridLines;
                        float x = edge == 1 ? plot.Left - size.Width - 2 : plot.Right + 2;
                        g.DrawString(label, font, brush, x, y - size.Height / 2);
                    }
                }

                SizeF titleSize = g.MeasureString(axis.Title, font);
                if (edge == 0)
                {
                    g.DrawString(axis.Title, font, brush, plot.Left + (plot.Width - titleSize.Width) / 2, plot.Bottom + text + 4);
                }
                else
                {
                    var state = g.Save();
                    g.TranslateTransform(edge == 1 ? plot.Left - 3 * text : plot.Right + 2 * text, plot.Top + (plot.Height + titleSize.Width) / 2);
                    g.RotateTransform(-90);
                    g.DrawString(axis.Title, font, brush, 0, 0);
                    g.Restore(state);
                }
            }
        }
    }
}
