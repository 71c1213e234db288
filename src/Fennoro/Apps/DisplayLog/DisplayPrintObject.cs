/*
 * Prints a seismic shear-wave report through the standard PrintDocument event sequence.
 * OnBeginPrint can show a preview dialog, then copies the three page-type choices into working
 * flags. Each OnPrintPage call then emits one page, in a fixed order: velocity graph, velocity
 * table (which may run over several pages), then shear-wave image. Every page shares one layout: a
 * centred title band from PrintHeader, a footer of job parameters and a logo from PrintFooter, and
 * the content drawn between them. The working flags and the count of table rows already printed
 * are the state carried from one page call to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fennoro.Apps.DisplayLog.Seismic;
using Fennoro.Components.Graphing;
using Fennoro.Log.Data;
using Fennoro.Log.Data.Seismic;
using ChartPoint = Fennoro.Log.Data.Seismic.IReferenceLog;

namespace Fennoro.Apps.DisplayLog
{
    /// <summary>
    /// Each instance is tied to one reference log and data source. SelectedPointCollection must be
    /// assigned before printing starts, because every page and every footer dereference it without
    /// a null check.
    /// </summary>
    public class DisplayPrintObject : PrintDocument, ISeismicPrintDocument
    {
        /// <summary>
        /// Horizontal gap, in page units, between the logo area and the footer parameter grid.
        /// </summary>
        private const float FOOTERGAP = 12;

        /// <summary>
        /// Supplies the footer job fields and the vertical offset added to the first table column.
        /// </summary>
        private ChartPoint m_ReferencePoint;
        private LogDataSource m_DataSource;
        private UnitChangeListener m_ChangeListener;
        private UnitConverter m_DepthConverter;
        private UnitConverter m_VelocityConverter;
        private ShearWaveArrivalPointCollection m_SelectedPointCollection;
        private bool m_PrintVelocityTable;
        private bool m_PrintVelocityGraph;
        private bool m_PrintShearWaves;

        /// <summary>
        /// Set once the preview dialog closes without Cancel, so later print runs on this document
        /// skip the dialog.
        /// </summary>
        bool m_PropertyEditorFinishedSuccessfully = false;
        /// <summary>
        /// Written by both PrintGraph and PrintTable, and printed in the table's summary rows.
        /// </summary>
        float m_AverageVelocity;
        float m_AverageVelocityNative;
        float m_SeismicDepth;
        /// <summary>
        /// Working copies of the public Print* flags. OnPrintPage clears each one as its page type
        /// finishes, which is how the page sequence advances.
        /// </summary>
        private bool m_PrintingVelocityTable;
        private bool m_PrintingVelocityGraph;
        private bool m_PrintingShearWaves;
        /// <summary>
        /// Number of velocity rows already drawn on earlier table pages. PrintTable passes it to
        /// Skip so that each new page continues where the last one stopped.
        /// </summary>
        int m_PrintingAlreadyPrinted;

        public DisplayPrintObject(ChartPoint PointData,
                                  LogDataSource dataSource,
                                  UnitChangeListener changeListener)
        {
            m_ReferencePoint = PointData;
            m_DataSource = dataSource;
            m_ChangeListener = changeListener;
            // Depths, distances and the graph's reference value go through the depth converter;
            // velocities and correlation values go through the velocity converter. All of them
            // start as native values from the data source.
            m_DepthConverter = dataSource.GetProperties()[ColumnType.MeasuredDepth].GetConverter();
            m_VelocityConverter = dataSource.GetProperties()[ColumnType.CalculatedVelocity ].GetConverter();
            // Registered here and removed again in Dispose, so the two pairs of calls must stay
            // matched.
            m_ChangeListener.AddConverter(m_DepthConverter);
            m_ChangeListener.AddConverter(m_VelocityConverter);
        }

        #region Printing handlers
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // While the flag is false, every print or preview run first shows the property editor
            // inside a preview dialog.
            if (!m_PropertyEditorFinishedSuccessfully)
            {
                using (SeismicPrintDocPropertiesEditor tempSelectedShear = new SeismicPrintDocPropertiesEditor(m_ReferencePoint, this))
                using (SeismicPrintPreviewDialog printPreview = new SeismicPrintPreviewDialog(tempSelectedShear))
                {
                    // Setting e.Cancel stops the whole print job. The success flag then stays
                    // false, so the next attempt shows the dialog again.
                    if (printPreview.ShowDialog() == DialogResult.Cancel)
                        e.Cancel = true;
                }
                m_PropertyEditorFinishedSuccessfully = !e.Cancel;
            }
            // The public properties keep the user's choice, and OnPrintPage clears only these
            // copies. Resetting the row counter makes every new job render the table from its
            // first row.
            m_PrintingShearWaves = PrintShearWaves;
            m_PrintingVelocityGraph = PrintVelocityGraph;
            m_PrintingVelocityTable = PrintVelocityTable;
            m_PrintingAlreadyPrinted = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            // Only real printer output is adjusted. Lowering Left by the rounded-up hard margin
            // and raising Right by the same amount leaves the MarginBounds width unchanged and
            // moves it left. For example, Left 100, Right 100 and HardMarginX 17.3 become 82 and
            // 118. This offsets the drawing origin that a physical printer places at its hard
            // margin. Top and Bottom are shifted the same way.
            if (!PrintController.IsPreview)
            {
                // Set the new margin to the margin minus the difference 
                //  between the user defined margin and the default printer margin (all four margins at a time)
                e.PageSettings.Margins.Left = DefaultPageSettings.Margins.Left // The current default...
                    - (int)(Math.Ceiling(e.PageSettings.HardMarginX)); // ...minus the printer's hard margin (non-printable area)

                e.PageSettings.Margins.Top = DefaultPageSettings.Margins.Top
                    - (int)(Math.Ceiling(e.PageSettings.HardMarginY));

                // Add the printer's hard margin onto the default margin to get the new margin
                e.PageSettings.Margins.Right = DefaultPageSettings.Margins.Right
                    + (int)(Math.Ceiling(e.PageSettings.HardMarginX));

                e.PageSettings.Margins.Bottom = DefaultPageSettings.Margins.Bottom
                    + (int)(Math.Ceiling(e.PageSettings.HardMarginY));
            }
            base.OnQueryPageSettings(e);
        }

        /// <summary>
        /// Each call draws exactly one page. The first working flag still set decides what that
        /// page holds, and HasMorePages tells the framework whether to call again.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // The velocities are fetched again on every page, so each page type reads the
            // collection as it stands when that page is drawn.
            IEnumerable<ShearWaveVelocityObject> vels =
                 SelectedPointCollection.GetVelocities();
            if (m_PrintingVelocityGraph)
            {
                PrintGraph(e.Graphics, e.MarginBounds, vels);
                m_PrintingVelocityGraph = false;
                // The graph always fits on one page, so more pages follow only if a table or image
                // page is still wanted.
                e.HasMorePages = m_PrintingVelocityTable || m_PrintingShearWaves;
            }
            else if (m_PrintingVelocityTable)
            {
                // False means velocity rows or summary rows are still left over. The table flag
                // stays set, so the next call continues the table.
                if (PrintTable(e.Graphics, e.MarginBounds, vels))
                {
                    m_PrintingVelocityTable = false;
                    e.HasMorePages = m_PrintingShearWaves;
                }
                else
                    e.HasMorePages = true;
            }
            else if (m_PrintingShearWaves)
            {
                // This is the last page type. HasMorePages keeps its default of false, so the job
                // ends after this page.
                PrintShearWaveImage(e.Graphics, e.MarginBounds);
                m_PrintingShearWaves = false;
            }

            base.OnPrintPage(e);
        }

        private bool PrintGraph(Graphics g, RectangleF bounds, IEnumerable<ShearWaveVelocityObject> velocityObjects)
        {
            // Header and footer are drawn first. The content rectangle then shrinks to the band
            // between the header's bottom and the footer's top.
            RectangleF headerBounds = PrintHeader(g, bounds, DisplayText.VelocityGraphHeader);
            RectangleF footerBounds = PrintFooter(g, bounds);
            // Resize the bounds of the whole thing to fit in the footer/header
            bounds = new RectangleF(bounds.X, headerBounds.Bottom, bounds.Width,
                (footerBounds.Y - headerBounds.Bottom));

            using (SingleLineGraph newGraph = new SingleLineGraph())
            {
                newGraph.XAxis.ExponentIsAuto = false;
                newGraph.XAxis.Text = DisplayText.DepthAxisLabel;
                newGraph.XAxis.UnitText = m_DepthConverter.CurrentUnit.Symbol;

                newGraph.YAxis.ExponentIsAuto = false;
                newGraph.YAxis.Text = DisplayText.ShearWaveAxisLabel;
                newGraph.YAxis.UnitText = m_VelocityConverter.CurrentUnit.Symbol;

                newGraph.AltYAxis.ExponentIsAuto = false;
                newGraph.AltYAxis.Text = DisplayText.CorrelationValue;
                newGraph.AltYAxis.UnitText = m_VelocityConverter.CurrentUnit.Symbol;
                newGraph.AltYAxis.Visible = true;

                // Depth runs along the vertical axis, so the profile reads down the page.
                newGraph.XAxisVertical = true;

                GraphLine lineObject = newGraph.GraphLines.AddNewGraphLine();
                lineObject.SquareLines = true;
                // A start point at depth 0 with a NaN velocity and the closing point after the
                // loop bracket the picked intervals. With SquareLines set, each pick is plotted as
                // a step at its end depth.
                lineObject.Add(0, float.NaN);
                foreach (ShearWaveVelocityObject r in velocityObjects)
                {
                    lineObject.Add((float)m_DepthConverter.ConvertFromNative(r.EndDepth),
                        (float)m_VelocityConverter.ConvertFromNative(r.Velocity));
                }

                // One past the floor of the deepest converted depth, e.g. 37.4 gives 38; 1 for a
                // series with no picks yet.
                lineObject.Add((float)(Math.Floor(m_DepthConverter.ConvertFromNative(velocityObjects.Select(x => x.EndDepth).DefaultIfEmpty(0).Max()) + 1)), float.NaN);

                lineObject = newGraph.GraphLines.AddNewGraphLine();
                // The second line holds the average-velocity and correlation markers, which are
                // plotted against the alternate Y axis.
                float referenecTime, sampleDepthAtRefTime, correlationValueMax, correlationValueAtRefTime;

                // Besides drawing, this stores the average velocity and seismic depth in the fields
                // that the table's summary rows print; the table works them out again from its own
                // velocities, so it needs no graph page before it.
                m_AverageVelocityNative = SeismicProcessing.GetSampledRefTimeAndCorrelation(
                    velocityObjects, 100,
                    out referenecTime, out sampleDepthAtRefTime,
                    out correlationValueMax, out correlationValueAtRefTime);
                m_AverageVelocity = (float)m_VelocityConverter.ConvertFromNative(m_AverageVelocityNative);

                // The reference value is converted with the depth converter because it is used as
                // an x coordinate on the depth axis. The sampled depth becomes the seismic depth
                // shown in the table.
                referenecTime = (float)m_DepthConverter.ConvertFromNative(referenecTime);
                sampleDepthAtRefTime = (float)m_DepthConverter.ConvertFromNative(sampleDepthAtRefTime);
                m_SeismicDepth = sampleDepthAtRefTime;
                // A segment at the average velocity runs from the reference position to the
                // seismic depth.
                lineObject.Add(referenecTime, m_AverageVelocity);
                lineObject.Add(sampleDepthAtRefTime, m_AverageVelocity);
                // These points sit 0.001 apart just past the seismic depth, so the x values keep
                // increasing. The maximum correlation and the correlation at the reference time
                // are placed at +0.002 and +0.004, with NaN points between and around them.
                lineObject.Add(sampleDepthAtRefTime + 0.001f, float.NaN);
                lineObject.Add(sampleDepthAtRefTime + 0.002f, (float)m_VelocityConverter.ConvertFromNative(correlationValueMax));
                lineObject.Add(sampleDepthAtRefTime + 0.003f, float.NaN);
                lineObject.Add(sampleDepthAtRefTime + 0.004f, (float)m_VelocityConverter.ConvertFromNative(correlationValueAtRefTime));

                // Only this second line uses the alternate axis. The axis takes the line's colour
                // so the two can be matched on paper.
                lineObject.UseAltY = true;
                newGraph.AltYAxis.ForeColor = lineObject.LineColor;
                // Scaling runs after both lines are filled, so the axis ranges cover every point,
                // including the closing depth and the correlation values.
                newGraph.AutoScale();
                newGraph.Draw(g, bounds);
            }
            // The graph never spills over, so it always reports completion.
            return true;
        }

        /// <summary>
        /// Draws one page of the seven-column velocity table. It returns false when rows or the
        /// summary did not fit, and true once the summary rows are drawn.
        /// </summary>
        private bool PrintTable(Graphics g, RectangleF bounds, IEnumerable<ShearWaveVelocityObject> velocityObjects)
        {
            RectangleF headerBounds = PrintHeader(g, bounds, DisplayText.CSVExportVelocityTableHeader);
            RectangleF footerBounds = PrintFooter(g, bounds);
            bounds = new RectangleF(bounds.X, headerBounds.Bottom, bounds.Width,
                (footerBounds.Y - headerBounds.Bottom));
            Font font = new Font(FontFamily.GenericSansSerif, 10);

            try
            {
                SizeF StringSize = g.MeasureString(DisplayText.CSVExportPrintVelocityHeader, font);
                // The row height is the header text height plus 8 units of padding above and
                // below. For example, text 14 high gives rowHeight 30.
                float rowHeight = StringSize.Height + 16;
                float colWidth = bounds.Width / 7;

                // Header cells are 2·rowHeight−16 tall (44 for rowHeight 30). Their text lines are
                // centred horizontally and stacked rowHeight−16 apart from an 8-unit top inset.
                Action<string[], int> drawMultiRowCell = (text, colIndex) =>
                {
                    float leftX = bounds.Left + (colWidth * colIndex);
                    float rightX = leftX + (colWidth);
                    float topY = bounds.Top;
                    g.DrawRectangle(Pens.Black, leftX, topY, colWidth, (rowHeight * 2) - 16);
                    topY += 8;
                    foreach (string cellText in text)
                    {
                        g.DrawString(cellText, font,
                            Brushes.Black, leftX + ((rightX - leftX) / 2) - (g.MeasureString(cellText, font).Width / 2),
                            topY);
                        topY += rowHeight - 16;
                    }
                };

                Action<string, int, int, int> DrawSpannedCell = (text, colIndex, rowIndex, colSpan) =>
                {
                    float leftX = bounds.Left + (colWidth * colIndex);
                    float rightX = leftX + (colWidth) * colSpan;
                    // Row 1 begins at Top + 2·rowHeight − 16, which is exactly the bottom of the
                    // header cells. With rowHeight 30, the header spans 0–44, row 1 spans 44–74
                    // and row 2 spans 74–104.
                    float topY = bounds.Top + (rowHeight * rowIndex) + (rowHeight - 16);
                    g.DrawRectangle(Pens.Black, leftX, topY, rightX - leftX, rowHeight);
                    // Cell text is right-aligned with 8 units of padding, so the numbers line up
                    // on their last digit.
                    g.DrawString(text, font, Brushes.Black, rightX - 8 - g.MeasureString(text, font).Width, topY + 8);
                };

                Action<string, int, int> drawCell = (text, colIndex, rowIndex) => DrawSpannedCell(text, colIndex, rowIndex, 1);

                // Tests whether the bottom edge of the given row lies above the footer. With Top
                // 100 and rowHeight 30, row 1 ends at 100 + 60 + 14 = 174, which must be less than
                // footerBounds.Top.
                Func<int, bool> hasTableRoom = (rowIndex) => (bounds.Top + (rowHeight * (rowIndex + 1)) + (rowHeight - 16)) < footerBounds.Top;

                // The column headers are redrawn on every table page, so continuation pages stay
                // readable on their own.
                drawMultiRowCell(new string[] {
                        DisplayText.CSVExportPrintDepthHeader,
                        DisplayText.CSVExportDepthHeader + m_DepthConverter.CurrentUnit.Symbol +
                        DisplayText.CSVExportReferenceHeader
                    }, 0);
                drawMultiRowCell(new string[] {
                        DisplayText.CSVExportPrintDistanceHeader,
                        DisplayText.CSVExportDistanceHeader + m_DepthConverter.CurrentUnit.Symbol +
                        DisplayText.CSVExportReferenceHeader,
                    }, 1);
                drawMultiRowCell(new string[] {
                        DisplayText.CSVExportPrintXDistHeader,
                        DisplayText.CSVExportXDistHeader + m_DepthConverter.CurrentUnit.Symbol +
                        DisplayText.CSVExportReferenceHeader
                    }, 2);

                drawMultiRowCell(new string[] {
                        DisplayText.CSVExportVelocityHeader,
                        DisplayText.CSVExportPrintVelocityHeader + m_DepthConverter.CurrentUnit.Symbol +
                        DisplayText.CSVExportSecond
                    }, 3);
                drawMultiRowCell(new string[] {
                        DisplayText.CSVExportPrintTimeHeader,
                        DisplayText.CSVExportTimeHeader
                    }, 4);
                drawMultiRowCell(new string[] {
                        DisplayText.CSVExportPrintTTHeader,
                        DisplayText.CSVExportTTHeader
                    }, 5);
                drawMultiRowCell(new string[] {
                        DisplayText.CSVExportPrintXVelHeader,
                        DisplayText.CSVExportXVelHeader + m_VelocityConverter.CurrentUnit.Symbol +
                        DisplayText.CSVExportSecond },
                    6);
                int index = 0;
                // Rows drawn on earlier pages are skipped, and index counts the rows on this page
                // starting from 1.
                foreach (ShearWaveVelocityObject item in velocityObjects.Skip(m_PrintingAlreadyPrinted))
                {
                    ++index;
                    if (!hasTableRoom(index))
                    {
                        // The current row does not fit, so only index−1 rows were drawn here. They
                        // are added to the running count before asking for another page.
                        m_PrintingAlreadyPrinted += index - 1;
                        return false;
                    }
                    double depth = m_DepthConverter.ConvertFromNative(item.EndDepth);
                    double distance = m_DepthConverter.ConvertFromNative(item.EndDistance);
                    double startDistance = m_DepthConverter.ConvertFromNative(item.StartDistance);
                    double velocity = m_VelocityConverter.ConvertFromNative(item.Velocity);
                    // Column 0 adds the reference point's vertical offset to the converted depth,
                    // while column 1 prints the same depth without the offset.
                    drawCell(string.Format(DisplayText.CSVExportPrintDepthFormat,
                        Math.Round(depth + m_ReferencePoint.GetConvertedVerticalOffset(), 2)),
                        0, index);
                    drawCell(string.Format(DisplayText.CSVExportDistanceFormat, Math.Round(depth, 2)), 1, index);
                    drawCell(string.Format(DisplayText.CSVExportVelocityDistanceFormat, Math.Round(distance, 2)), 2, index);
                    // Rows with a NaN velocity still show depth, distance and time, but leave the
                    // interval columns 3, 5 and 6 blank.
                    drawCell(float.IsNaN(item.Velocity)
                        ? "" : string.Format(DisplayText.CSVExportVelocityDistanceFormat, Math.Round(distance - startDistance, 2)),
                        3, index);
                    drawCell(string.Format(DisplayText.CSVExportExportDepthFormat, Math.Round(item.EndTime, 2)), 4, index);
                    drawCell(float.IsNaN(item.Velocity)
                        ? "" : string.Format(DisplayText.CSVExportVelocityDistanceFormat, Math.Round(item.EndTime - item.StartTime, 2)),
                        5, index);
                    drawCell(float.IsNaN(item.Velocity)
                        ? "" : string.Format(DisplayText.CSVExportVelocityDistanceFormat, Math.Round(velocity, 2)),
                        6, index);
                }
                // A blank row separates the data from the summary. After n data rows, the two
                // summary rows sit at indices n+2 and n+3.
                index += 2;
                // Both summary rows must fit before either is drawn.
                if (!hasTableRoom(index + 1))
                {
                    // This pushes the running count past the end of the data. On the next page
                    // Skip then yields no rows, so that page carries only the headers and the
                    // summary at rows 2 and 3. An empty velocity list lands in the same layout on
                    // the first page.
                    m_PrintingAlreadyPrinted += index;
                    return false;
                }

                // The summary rows are worked out from these velocities, whether or not the graph
                // page ran first.
                m_AverageVelocity = (float)m_VelocityConverter.ConvertFromNative(SeismicProcessing.GetSampledRefTimeAndCorrelation(
                    velocityObjects, 100, out _, out float seismicDepth, out _, out _));
                m_SeismicDepth = (float)m_DepthConverter.ConvertFromNative(seismicDepth);
                // Each summary label spans columns 4 and 5, and its value sits in column 6.
                DrawSpannedCell(DisplayText.VelocityTableAverageWaveVelocityHeader + m_VelocityConverter.CurrentUnit.Symbol + DisplayText.CSVExportSecond, 4, index, 2);
                drawCell(string.Format(DisplayText.CSVExportVelocityDistanceFormat, Math.Round(m_AverageVelocity, 2)), 6, index);
                index++;
                DrawSpannedCell(DisplayText.VelocityTableShearWaveSeismicDepthHeader + m_DepthConverter.CurrentUnit.Symbol + DisplayText.VelocityTableShearWaveSeismicDepthSuffix, 4, index, 2);
                drawCell(string.Format(DisplayText.CSVExportVelocityDistanceFormat, Math.Round(m_SeismicDepth, 2)), 6, index);
                index++;
            }
            finally
            {
                // The finally block disposes the font even on the early returns taken when the
                // table overflows.
                if (font != null)
                    font.Dispose();
            }
            return true;
        }

        private bool PrintShearWaveImage(Graphics g, RectangleF bounds)
        {
            RectangleF headerBounds = PrintHeader(g, bounds, DisplayText.ShearWaveView);
            RectangleF footerBounds = PrintFooter(g, bounds);
            bounds = new RectangleF(bounds.X, headerBounds.Bottom, bounds.Width,
                (footerBounds.Y - headerBounds.Bottom));
            // A new image object is built for each image page and disposed as soon as the drawing
            // is done.
            using (SeismicPrintImageObject mImage = new SeismicPrintImageObject(m_ReferencePoint, m_DataSource, m_ChangeListener))
                mImage.DrawShearWaveImage(g, bounds, SelectedPointCollection);
            return true;
        }

        /// <summary>
        /// Prints the header for the standard prog
        /// </summary>
        /// <param name="g">The graphics object</param>
        /// <param name="bounds">The position of where to print the header</param>
        /// <param name="message">The message for the header</param>
        /// <returns></returns>
        private RectangleF PrintHeader(Graphics g, RectangleF bounds, string message)
        {
            using (Font font = new Font(DisplayText.DisplayPrintSeriesTypeFont, 14, FontStyle.Bold))
            {
                float fontHeight = g.GetFontHeight(font);
                SizeF textSize = g.MeasureString(message, font);
                float stringWidth = textSize.Width;
                // The header band is 1.5 times the font height, which leaves a gap below the
                // title. Callers start their content at its Bottom.
                RectangleF headerBounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, fontHeight * 1.5f);
                g.DrawString(message, font, Brushes.Black,
                    bounds.X + (bounds.Width / 2) - (stringWidth / 2), headerBounds.Y);
                return headerBounds;
            }
        }

        /// <summary>
        /// Prints the footer for the standard prog
        /// </summary>
        /// <param name="g">The graphics object</param>
        /// <param name="bounds">The position of where to print the footer</param>
        /// <returns></returns>
        private RectangleF PrintFooter(Graphics g, RectangleF bounds)
        {
            // The parameter grid takes the bottom-right corner first, and the logo fills the space
            // to its left.
            RectangleF footerBounds = PrintFooterParameters(g, bounds);
            // The logo area runs from the left margin to FOOTERGAP short of the grid. It shares
            // the grid's top edge and extends to the bottom margin.
            RectangleF smallerBounds = new RectangleF(bounds.Left, footerBounds.Top, footerBounds.Left - FOOTERGAP - bounds.Left,
                bounds.Bottom - footerBounds.Top);
            PrintFooterLogo(g, smallerBounds, true);

            // Callers use only the top of this union, as the lower limit for page content.
            return RectangleF.Union(smallerBounds, footerBounds);
        }

        /// <summary>
        /// Prints the params used for the footer
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bounds"></param>
        /// <returns></returns>
        private RectangleF PrintFooterParameters(Graphics g, RectangleF bounds)
        {
            using (Font smallParamFont = new Font(DisplayText.FooterParameterFont, 7),
                        paramFont = new Font(DisplayText.FooterParameterFont, 6))
            {
                float lineHeight = g.GetFontHeight(smallParamFont);
                float charWidth = g.GetFontWidth(smallParamFont);
                float labelHeight = g.GetFontHeight(paramFont);
                // Each parameter cell is 18 character widths wide, and as tall as one 6-point
                // label line plus one 7-point value line.
                SizeF logoSize = new SizeF(18 * charWidth, labelHeight + lineHeight);

                // The grid holds 3×3 cells anchored to the bottom-right corner of the margins.
                RectangleF logoBounds = new RectangleF(bounds.Right - (3 * logoSize.Width), bounds.Bottom - (3 * logoSize.Height),
                    (3 * logoSize.Width), (3 * logoSize.Height));

                // The first column starts one cell down, so the top-left cell stays empty and
                // column 1 holds only company and project ID.
                RectangleF measureBounds = new RectangleF(logoBounds.X, logoBounds.Y + logoSize.Height,
                    logoSize.Width, logoSize.Height);
                g.PrintFooterParameter(measureBounds, paramFont, DisplayText.FooterCompanyName,
                    smallParamFont, m_ReferencePoint.Company);
                measureBounds.Y += measureBounds.Height;
                g.PrintFooterParameter(measureBounds, paramFont, DisplayText.FooterProjectID,
                    smallParamFont, m_ReferencePoint.ProjectID);
                // Moving to the next column resets Y to the top of the grid. Columns 2 and 3 each
                // fill all three rows.
                measureBounds.Location = new PointF(measureBounds.X + measureBounds.Width, logoBounds.Y);
                g.PrintFooterParameter(measureBounds, paramFont, DisplayText.FooterLogFile, smallParamFont,
                    Path.GetFileNameWithoutExtension(m_ReferencePoint.FilePath));
                measureBounds.Y += measureBounds.Height;

                g.PrintFooterParameter(measureBounds, paramFont, DisplayText.FooterOperator,
                    smallParamFont, m_ReferencePoint.Operator);
                measureBounds.Y += measureBounds.Height;
                g.PrintFooterParameter(measureBounds, paramFont, DisplayText.FooterClient,
                    smallParamFont, m_ReferencePoint.Client);
                measureBounds.Location = new PointF(measureBounds.X + measureBounds.Width, logoBounds.Y);
                g.PrintFooterParameter(measureBounds, paramFont, DisplayText.FooterWellLocation,
                    smallParamFont, SelectedPointCollection.Name);
                measureBounds.Y += measureBounds.Height;
                g.PrintFooterParameter(measureBounds, paramFont, DisplayText.FooterDate,
                    smallParamFont, m_ReferencePoint.Date.ToShortDateString());
                measureBounds.Y += measureBounds.Height;
                g.PrintFooterParameter(measureBounds, paramFont, DisplayText.FooterLocation,
                    smallParamFont, m_ReferencePoint.Location);

                // The whole grid is returned, not just the cells written to, so the footer height
                // is always three cells.
                return logoBounds;
            }
        }

        /// <summary>
        /// Prints the logo in the footer
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bounds"></param>
        /// <param name="bottom">Whether the logo is centered vertically; otherwise it is aligned to the bottom.</param>
        private void PrintFooterLogo(Graphics g, RectangleF bounds, bool bottom)
        {
            Image tempImage = Fennoro.Apps.DisplayLog.Properties.Resources.FennoroLogo21;
            // The image is first scaled to the full width of the area, keeping its aspect ratio.
            float ratio = bounds.Width / tempImage.Width;
            RectangleF logoBounds = new RectangleF(bounds.X, 0, bounds.Width, ratio * tempImage.Height);

            // If that is too tall, the image is scaled to the height instead. For example, a
            // 200×100 image in a 400×60 area would be 200 high, so it becomes 120×60. Since 400 >
            // 1.5×120, it is right-aligned; otherwise it would be centred.
            if (logoBounds.Height > bounds.Height)
            {
                ratio = bounds.Height / tempImage.Height;
                logoBounds = new RectangleF(0, 0, ratio * tempImage.Width, bounds.Height);
                logoBounds.X = bounds.Width > (1.5f * logoBounds.Width) ? bounds.Right - logoBounds.Width :
                    ((bounds.Width - logoBounds.Width) / 2) + bounds.X;

            }
            if (bottom)
                logoBounds.Y = ((bounds.Height - logoBounds.Height) / 2) + bounds.Y;
            else
                logoBounds.Y = bounds.Bottom - logoBounds.Height;

            g.DrawImage(tempImage, logoBounds);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The point collection of the selected shear wave points
        /// </summary>
        public ShearWaveArrivalPointCollection SelectedPointCollection
        {
            // Read on every page, including by the footer for the well location, so it must stay
            // valid until the job ends.
            get { return m_SelectedPointCollection; }
            set { m_SelectedPointCollection = value; }
        }

        /// <summary>
        /// Tells whther to print the velocity title table
        /// </summary>
        public bool PrintVelocityTable
        {
            // The three Print* flags are read only in OnBeginPrint, so changing them during a job
            // does not affect the pages already queued.
            get { return m_PrintVelocityTable; }
            set { m_PrintVelocityTable = value; }
        }

        /// <summary>
        /// Tells whether to print the velocity title graph
        /// </summary>
        public bool PrintVelocityGraph
        {
            get { return m_PrintVelocityGraph; }
            set { m_PrintVelocityGraph = value; }
        }

        /// <summary>
        /// Tells whether to print the shear waves
        /// </summary>
        public bool PrintShearWaves
        {
            get { return m_PrintShearWaves; }
            set { m_PrintShearWaves = value; }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Undoes the two registrations made in the constructor. This runs whatever the value
            // of disposing.
            m_ChangeListener.RemoveConverter(m_DepthConverter);
            m_ChangeListener.RemoveConverter(m_VelocityConverter);
            base.Dispose(disposing);
        }
    }
}
