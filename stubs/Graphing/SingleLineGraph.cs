// Stand-in for the maker's graph component: a line graph drawn onto a given Graphics, as the
// printed reports use it, with its lines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Fennoro.Components.Graphing
{
    public class GraphLine
    {
        public bool SquareLines { get; set; }
        public bool UseAltY { get; set; }
        public Color LineColor { get; set; }
        public List<PointF> Points { get; } = new List<PointF>();

        public void Add(float x, float y)
        {
            Points.Add(new PointF(x, y));
        }
    }

    public class GraphLineCollection : List<GraphLine>
    {
        private static readonly Color[] Palette = { Color.Blue, Color.Red, Color.Green, Color.Orange, Color.Purple };

        /// <summary>
        /// Adds a line in the next colour of the palette.
        /// </summary>
        public GraphLine AddNewGraphLine()
        {
            var line = new GraphLine { LineColor = Palette[Count % Palette.Length] };
            Add(line);
            return line;
        }
    }

    public class SingleLineGraph : IDisposable
    {
        public GraphAxis XAxis { get; } = new GraphAxis();
        public GraphAxis YAxis { get; } = new GraphAxis();
        public GraphAxis AltYAxis { get; } = new GraphAxis { Visible = false };
        public bool XAxisVertical { get; set; }
        public GraphLineCollection GraphLines { get; } = new GraphLineCollection();

        /// <summary>
        /// Fits the axes to the lines: the x axis to every point, the y axis to the lines that use
        /// it and the alternate y axis to the others. NaN values are left out.
        /// </summary>
        public void AutoScale()
        {
            Fit(XAxis, GraphLines.SelectMany(l => l.Points).Select(p => p.X));
            Fit(YAxis, GraphLines.Where(l => !l.UseAltY).SelectMany(l => l.Points).Select(p => p.Y));
            Fit(AltYAxis, GraphLines.Where(l => l.UseAltY).SelectMany(l => l.Points).Select(p => p.Y));
        }

        private static void Fit(GraphAxis axis, IEnumerable<float> values)
        {
            var numbers = values.Where(v => !float.IsNaN(v) && !float.IsInfinity(v)).ToList();
            if (numbers.Count == 0)
            {
                return;
            }
            axis.Min = numbers.Min();
            axis.Max = numbers.Max();
            if (axis.Max == axis.Min)
            {
                axis.Max = axis.Min + 1;
            }
        }

        public void Draw(Graphics g, RectangleF bounds)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                RectangleF plot = GraphPainter.Paint(g, bounds, font, Color.White, true, true, Color.LightGray, -1, -1,
                    XAxis, YAxis, AltYAxis, XAxisVertical);
                GraphPainter.DrawLines(g, plot, GraphLines, XAxis, YAxis, AltYAxis, XAxisVertical);
            }
        }

        public void Dispose()
        {
        }
    }
}
