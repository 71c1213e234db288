// Stand-in for the maker's graph component: the drawing that its graph controls share.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Fennoro.Components.Graphing
{
    internal static class GraphPainter
    {
        private const int GridLines = 5;

        private enum Edge
        {
            Bottom,
            Left,
            Right,
            Top,
        }

        /// <summary>
        /// Draws the back colour, the grid, the frame and the visible axes with their ticks and
        /// titles, and returns the plot area inside the axes. The x axis runs along the bottom,
        /// the y axis up the left side and the alternate y axis up the right side; with
        /// xAxisVertical, the x axis runs down the left side, the y axis along the bottom and the
        /// alternate y axis along the top.
        /// </summary>
        public static RectangleF Paint(Graphics g, RectangleF bounds, Font font, Color back,
            bool frame, bool grid, Color gridColor, float gridXSpacing, float gridYSpacing,
            GraphAxis xAxis, GraphAxis yAxis, GraphAxis altYAxis, bool xAxisVertical)
        {
            float text = font.GetHeight(g);
            float alt = altYAxis != null && altYAxis.Visible ? 3 * text : text;
            RectangleF plot = RectangleF.FromLTRB(bounds.Left + 4 * text, bounds.Top + (xAxisVertical ? alt : text),
                bounds.Right - (xAxisVertical ? 2 * text : alt), bounds.Bottom - 3 * text);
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

            DrawAxis(g, font, plot, xAxis, xAxisVertical ? Edge.Left : Edge.Bottom, xAxisVertical);
            DrawAxis(g, font, plot, yAxis, xAxisVertical ? Edge.Bottom : Edge.Left, false);
            DrawAxis(g, font, plot, altYAxis, xAxisVertical ? Edge.Top : Edge.Right, false);
            return plot;
        }

        /// <summary>
        /// Draws each line inside the plot, scaled to the x axis and to the y axis or, for a line
        /// that uses it, the alternate y axis. A point with a NaN value breaks the line; square
        /// lines step to each new value before moving along the x axis.
        /// </summary>
        public static void DrawLines(Graphics g, RectangleF plot, IEnumerable<GraphLine> lines,
            GraphAxis xAxis, GraphAxis yAxis, GraphAxis altYAxis, bool xAxisVertical)
        {
            var state = g.Save();
            g.SetClip(plot);
            foreach (GraphLine line in lines)
            {
                GraphAxis valueAxis = line.UseAltY ? altYAxis : yAxis;
                using (var pen = new Pen(line.LineColor, 1.5f))
                using (var brush = new SolidBrush(line.LineColor))
                {
                    PointF? previous = null;
                    foreach (PointF point in line.Points)
                    {
                        if (float.IsNaN(point.X) || float.IsNaN(point.Y))
                        {
                            previous = null;
                            continue;
                        }
                        float along = Scale(xAxis, point.X, xAxisVertical ? plot.Height : plot.Width);
                        float across = Scale(valueAxis, point.Y, xAxisVertical ? plot.Width : plot.Height);
                        PointF at = xAxisVertical ? new PointF(plot.Left + across, plot.Top + along) : new PointF(plot.Left + along, plot.Bottom - across);
                        if (previous.HasValue)
                        {
                            if (line.SquareLines)
                            {
                                PointF corner = xAxisVertical ? new PointF(at.X, previous.Value.Y) : new PointF(previous.Value.X, at.Y);
                                g.DrawLine(pen, previous.Value, corner);
                                g.DrawLine(pen, corner, at);
                            }
                            else
                            {
                                g.DrawLine(pen, previous.Value, at);
                            }
                        }
                        else
                        {
                            g.FillEllipse(brush, at.X - 2, at.Y - 2, 4, 4);
                        }
                        previous = at;
                    }
                }
            }
            g.Restore(state);
        }

        private static float Scale(GraphAxis axis, float value, float length)
        {
            float range = axis.Max - axis.Min;
            return range == 0 ? 0 : (value - axis.Min) / range * length;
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
        /// Tick labels from Min to Max and the title on one edge of the plot. Values grow to the
        /// right along the bottom and top, and upwards, or downwards when asked, along a side.
        /// </summary>
        private static void DrawAxis(Graphics g, Font font, RectangleF plot, GraphAxis axis, Edge edge, bool downwards)
        {
            if (axis == null || !axis.Visible)
            {
                return;
            }

            float text = font.GetHeight(g);
            bool across = edge == Edge.Bottom || edge == Edge.Top;
            using (Brush brush = new SolidBrush(axis.ForeColor))
            {
                for (int i = 0; i <= GridLines; i++)
                {
                    string label = axis.Format(axis.Min + (axis.Max - axis.Min) * i / GridLines);
                    SizeF size = g.MeasureString(label, font);
                    if (across)
                    {
                        float y = edge == Edge.Bottom ? plot.Bottom + 2 : plot.Top - 2 * text - 2;
                        g.DrawString(label, font, brush, plot.Left + plot.Width * i / GridLines - size.Width / 2, y);
                    }
                    else
                    {
                        float y = downwards ? plot.Top + plot.Height * i / GridLines : plot.Bottom - plot.Height * i / GridLines;
                        float x = edge == Edge.Left ? plot.Left - size.Width - 2 : plot.Right + 2;
                        g.DrawString(label, font, brush, x, y - size.Height / 2);
                    }
                }

                SizeF titleSize = g.MeasureString(axis.Title, font);
                if (across)
                {
                    float y = edge == Edge.Bottom ? plot.Bottom + text + 4 : plot.Top - 3 * text;
                    g.DrawString(axis.Title, font, brush, plot.Left + (plot.Width - titleSize.Width) / 2, y);
                }
                else
                {
                    var state = g.Save();
                    g.TranslateTransform(edge == Edge.Left ? plot.Left - 4 * text : plot.Right + 2 * text, plot.Top + (plot.Height + titleSize.Width) / 2);
                    g.RotateTransform(-90);
                    g.DrawString(axis.Title, font, brush, 0, 0);
                    g.Restore(state);
                }
            }
        }
    }
}
