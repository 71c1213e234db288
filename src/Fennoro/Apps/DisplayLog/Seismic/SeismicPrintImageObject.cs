/*
 * Draws one seismic log's shear-wave test traces, with a series of arrival picks laid over them,
 * into a rectangle of a Graphics surface for printing. The constructor takes the measured-depth
 * converter from the data source and registers it with the unit change listener, so depth labels
 * follow the current unit. Dispose unregisters it, so each instance must be disposed. Drawing
 * scales all traces by one shared peak amplitude, places each test depth on its own row, and maps
 * time linearly across the plot.
 */
using System;
using System.Drawing;
using System.Linq;
using Fennoro.Log.Data;
using Fennoro.Log.Data.Seismic;
using Fennoro.Log.Data.Seismic.ShearWave;
using SeismicTests;

namespace Fennoro.Apps.DisplayLog.Seismic
{
    /// <summary>
    /// Draws the shear-wave traces of a seismic log down the page by test depth, time running to
    /// the right, with the line of a series' picks over them.
    /// </summary>
    public class SeismicPrintImageObject : IDisposable
    {
        private readonly ISeismicLog log;
        private readonly UnitChangeListener changeListener;
        /// <summary>
        /// Converts native measured depths to the current display unit for the labels and the axis
        /// title. It stays registered with changeListener for this object's lifetime.
        /// </summary>
        private readonly UnitConverter depthConverter;

        public SeismicPrintImageObject(IReferenceLog referenceLog, LogDataSource dataSource, UnitChangeListener changeListener)
        {
            // The reference log must be an ISeismicLog; any other type throws InvalidCastException
            // here.
            log = (ISeismicLog)referenceLog;
            this.changeListener = changeListener;
            depthConverter = dataSource.GetProperties()[ColumnType.MeasuredDepth].GetConverter();
            changeListener.AddConverter(depthConverter);
        }

        public void DrawShearWaveImage(Graphics g, RectangleF bounds, ShearWaveArrivalPointCollection series)
        {
            TestData tests = log.Tests;
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                float text = font.GetHeight(g);
                // Margins are measured in text heights: five on the left for depth labels, one at
                // the top and right, and three at the bottom for the axis titles.
                RectangleF plot = RectangleF.FromLTRB(bounds.Left + 5 * text, bounds.Top + text, bounds.Right - text, bounds.Bottom - 3 * text);
                // At least one test depth is needed, because Min on an empty sequence throws. The
                // maximum is kept at least 1 above the minimum, so a single depth does not divide
                // by zero in y.
                float minDepth = tests.Depths.Min(), maxDepth = Math.Max(tests.Depths.Max(), minDepth + 1);
                // Each depth gets one row of this height, and a trace may swing half a row either
                // way from its depth line.
                float spacing = plot.Height / Math.Max(tests.Depths.Count, 1);
                // The time axis runs to whichever is later, the last trace sample or the latest
                // pick. It is at least 1, so x never divides by zero.
                float endTime = Math.Max(Math.Max(tests.Traces.Select(t => t.Samples.Count).DefaultIfEmpty(0).Max() * tests.SampleInterval,
                    series.Select(p => p.Time).DefaultIfEmpty(0).Max()), 1);
                // One peak is taken over all traces for the log's channel, so amplitudes stay
                // comparable between depths. It is zero when there are no samples.
                float amplitude = tests.Traces.SelectMany(t => t.GetSamples()).Select(s => Math.Abs(s.GetValues()[log.Channel])).DefaultIfEmpty(0).Max();
                Func<float, float> x = time => plot.Left + time / endTime * plot.Width;
                // Depths map linearly, with half a row kept at each end. With plot top 0, height
                // 100 and depths 10 and 20, spacing is 50, so y(10) = 25 and y(20) = 25 + 50 = 75.
                Func<float, float> y = depth => plot.Top + spacing / 2 + (depth - minDepth) / (maxDepth - minDepth) * (plot.Height - spacing);

                g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);
                foreach (float depth in tests.Depths)
                {
                    string label = string.Format("{0:0.00}", depthConverter.ConvertFromNative(depth));
                    g.DrawString(label, font, Brushes.Black, plot.Left - g.MeasureString(label, font).Width - 2, y(depth) - text / 2);
                }
                string axis = "Time (ms)";
                g.DrawString(axis, font, Brushes.Black, plot.Left + (plot.Width - g.MeasureString(axis, font).Width) / 2, plot.Bottom + text);
                string depthAxis = DisplayText.DepthAxisLabel + " (" + depthConverter.CurrentUnit.Symbol + ")";
                g.DrawString(depthAxis, font, Brushes.Black, bounds.Left, plot.Bottom + text);

                // Clipping keeps large swings inside the plot frame. The saved state is restored
                // after the picks, so the caller's clip is left as it was.
                var state = g.Save();
                g.SetClip(plot);
                foreach (TestTrace trace in tests.Traces)
                {
                    // Each sample sits at its index times the sample interval. Positive values
                    // draw upward (smaller y), scaled so the peak amplitude reaches half a row. A
                    // zero peak leaves the trace flat on its depth line.
                    PointF[] points = trace.GetSamples().Select(s => new PointF(
                        x(s.GetIndex() * tests.SampleInterval),
                        y(trace.Depth) - (amplitude == 0 ? 0 : s.GetValues()[log.Channel] / amplitude * spacing / 2))).ToArray();
                    // DrawLines needs at least two points.
                    if (points.Length > 1)
                    {
                        // Left-strike traces are blue; all other strikes are red.
                        g.DrawLines(trace.Strike == ShearWaveStrike.Left ? Pens.Blue : Pens.Red, points);
                    }
                }

                // Sorting by depth makes the connecting line run down the page, whatever the
                // collection's own order.
                PointF[] picks = series.OrderBy(p => p.Depth).Select(p => new PointF(x(p.Time), y(p.Depth))).ToArray();
                using (var pickPen = new Pen(Color.Black, 2))
                {
                    if (picks.Length > 1)
                    {
                        g.DrawLines(pickPen, picks);
                    }
                    // A 6-unit circle is centered on each pick, so a lone pick still shows even
                    // though no line is drawn for it.
                    foreach (PointF pick in picks)
                    {
                        g.DrawEllipse(pickPen, pick.X - 3, pick.Y - 3, 6, 6);
                    }
                }
                g.Restore(state);
            }
        }

        /// <summary>
        /// Only unregisters the converter; the Graphics and the series belong to the caller.
        /// </summary>
        public void Dispose()
        {
            changeListener.RemoveConverter(depthConverter);
        }
    }
}
