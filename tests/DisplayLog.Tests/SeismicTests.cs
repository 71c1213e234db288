/*
 * Checks seismic shear-wave logs: loading a test folder, computing velocities from arrival picks,
 * saving and reloading picks, printing the report, and the Butterworth filters. Each test writes a
 * JSON test file into a temporary `scpt` folder and loads it through a freshly built container. It
 * then adds arrival-pick series whose expected velocities are worked out here from the
 * straight-line distance to the source. Dialogs are answered by scripted `Modal` steps, which must
 * be set up before the call that opens them. Tests that switch the global unit system switch it
 * back in `finally`.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DisplayLog;
using DisplayLog.Filters;
using Fennoro.Apps.DisplayLog;
using Fennoro.Apps.DisplayLog.Seismic;
using Fennoro.Log.Data;
using Fennoro.Log.Data.Seismic;
using Fennoro.Log.Data.Seismic.ShearWave;
using LogFramework;
using Newtonsoft.Json;
using SeismicTests;
using Unity;
using Xunit;

namespace DisplayLog.Tests
{
    public class SeismicTests
    {
        // The source sits 3 ft and 4 ft off the probe: a horizontal offset of 5 ft.
        private static readonly float[] Depths = { 5, 10, 15 };

        /// <summary>
        /// The straight-line path from source to probe at a depth, using the 5 ft horizontal
        /// offset. For example, Distance(10) = √125 ≈ 11.180 ft and Distance(5) = √50 ≈ 7.071 ft.
        /// </summary>
        private static float Distance(float depth)
        {
            return (float)Math.Sqrt(25 + depth * depth);
        }

        /// <summary>
        /// A seismic test folder: one test file with the header, offsets, depths and a trace of
        /// two channels for each strike at each depth.
        /// </summary>
        private static string TestFolder(TempFolder folder, IEnumerable<float> depths)
        {
            // The offsets of 3 and 4 give the 5 ft horizontal offset; `OffsetZ` becomes the log's
            // vertical offset.
            var test = new TestData
            {
                Client = "Client A", Company = "Probe Co", ProjectLocation = "Site 7", Operator = "J. Doe", ProjectId = "P-12",
                Date = new DateTime(2026, 5, 4), OffsetX = 3, OffsetY = 4, OffsetZ = 0.5f, Depths = depths.ToList(), SampleInterval = 0.5f,
            };
            foreach (float depth in test.Depths)
            {
                foreach (ShearWaveStrike strike in new[] { ShearWaveStrike.Left, ShearWaveStrike.Right })
                {
                    // Left and Right strikes are written with opposite signs. Channel 0 is a sine
                    // at amplitude 0.1 up to sample 20 and 1 after it, and channel 1 is always 0.
                    float sign = strike == ShearWaveStrike.Left ? 1 : -1;
                    test.Traces.Add(new TestTrace
                    {
                        Depth = depth, Strike = strike,
                        Samples = Enumerable.Range(0, 80).Select(i => new[] { sign * (float)Math.Sin(i / 3.0) * (i > 20 ? 1 : 0.1f), 0f }).ToList(),
                    });
                }
            }
            // Everything goes into an `scpt` subfolder, and that folder path, not the JSON file,
            // is what the log loads.
            string path = Path.Combine(folder.Path, "scpt");
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, "test.json"), JsonConvert.SerializeObject(test));
            return path;
        }

        private static ShearWaveLog LoadLog(IUnityContainer container, string path)
        {
            var log = container.Resolve<ShearWaveLog>();
            // The log is opened from the folder path through a `LogFileSource`, with the two nulls
            // and a fixed relative path as its remaining arguments.
            log.InitLog(path, new LogFileSource(path), null, null, "tests/scpt");
            return log;
        }

        /// <summary>
        /// The i-th time is paired with `Depths[i]`, so a series can hold at most three picks (5,
        /// 10 and 15 ft); a fourth time would index past the array.
        /// </summary>
        private static ShearWaveArrivalPointCollection AddSeries(ShearWaveLog log, string name, params float[] times)
        {
            var series = new ShearWaveArrivalPointCollection(name, log.HorizontalOffset);
            for (int i = 0; i < times.Length; i++)
            {
                series.Add(new ShearWaveArrivalPoint(Depths[i], times[i]));
            }
            log.ArrivalSeriesCollection.Add(series);
            return series;
        }

        // Series A: 10, 20 and 28 ms; series B: 10, 22 and 30 ms.
        private static readonly float A10 = (Distance(10) - Distance(5)) / 0.010f, A15 = (Distance(15) - Distance(10)) / 0.008f;
        /// <summary>
        /// Each interval velocity is the growth in path length divided by the time between picks.
        /// This gives A10 ≈ 4.109/0.010 ≈ 410.9 ft/s, A15 ≈ 4.631/0.008 ≈ 578.9 ft/s and B10 ≈
        /// 4.109/0.012 ≈ 342.4 ft/s. B's 15 ft interval is also 8 ms, so it equals A15.
        /// </summary>
        private static readonly float B10 = (Distance(10) - Distance(5)) / 0.012f;

        [Fact]
        public void TestFolderLoadsTheHeaderOffsetsAndRows()
        {
            using (var folder = new TempFolder())
            {
                string path = TestFolder(folder, Depths);
                ShearWaveLog log = LoadLog(Composition.Build(), path);

                Assert.Equal("SCPT", log.Name);
                Assert.Equal(path, log.FilePath);
                Assert.Equal(new object[] { "Client A", "Probe Co", "Site 7", "J. Doe", "P-12", new DateTime(2026, 5, 4) },
                    new object[] { log.Client, log.Company, log.Location, log.Operator, log.ProjectID, log.Date });
                // The horizontal offset is √(3² + 4²) = 5, and the vertical offset is `OffsetZ` as
                // written.
                Assert.Equal(5f, log.HorizontalOffset);
                Assert.Equal(0.5f, log.VerticalOffset);
                Assert.Equal(new[] { 0f, 5, 10, 15 }, log.DataTable.Select(r => r[0]));
                // The test expects column 1 to hold the depth above each row, with NaN in the
                // added 0 ft row and the first test depth.
                Assert.Equal(new[] { float.NaN, float.NaN, 5, 10 }, log.DataTable.Select(r => r[1]));
            }
        }

        [Fact]
        public void PicksGiveTheVelocitiesOfASeriesAndTheLeastGreatestAndAverageByDepth()
        {
            using (var folder = new TempFolder())
            {
                ShearWaveLog log = LoadLog(Composition.Build(), TestFolder(folder, Depths));
                // With no series at all, no velocity rows come back.
                Assert.Empty(log.GetShearWaveVelocities(ColumnTypeRel.Primary, 0));
                AddSeries(log, "A", 10, 20, 28);
                AddSeries(log, "B", 10, 22, 30);

                Func<ColumnTypeRel, int, float[][]> velocities = (type, index) => log.GetShearWaveVelocities(type, index).ToArray();
                // A depth-0 start, the first picks' depth with no velocity yet, the intervals, and
                // an end 2 ft below the last row.
                Assert.Equal(new[] { 0f, 5, 10, 15, 17 }, velocities(ColumnTypeRel.Primary, 0).Select(r => r[0]));
                Assert.Equal(new[] { float.NaN, float.NaN, A10, A15, float.NaN }, velocities(ColumnTypeRel.Primary, 0).Select(r => r[1]));
                // Min takes the slower series in each interval: B10 at 10 ft, and A15 at 15 ft,
                // where both series agree.
                Assert.Equal(new[] { float.NaN, float.NaN, B10, A15, float.NaN }, velocities(ColumnTypeRel.Min, 0).Select(r => r[1]));
                // Min, Max and Alias take the index but, as this row shows, give the same result
                // for index 1 as for index 0; only Primary follows the series at the index.
                Assert.Equal(new[] { float.NaN, float.NaN, A10, A15, float.NaN }, velocities(ColumnTypeRel.Max, 1).Select(r => r[1]));
                // Alias averages the series: (410.9 + 342.4) / 2 ≈ 376.6 ft/s at 10 ft.
                Assert.Equal((A10 + B10) / 2, velocities(ColumnTypeRel.Alias, 0)[2][1], 3);
                // An index past the last series gives no rows.
                Assert.Empty(velocities(ColumnTypeRel.Primary, 2));
            }
        }

        [Fact]
        public void ReciprocalAverageAndItsVsPointsFollowTheUnitSystem()
        {
            using (var folder = new TempFolder())
            {
                ShearWaveLog log = LoadLog(Composition.Build(), TestFolder(folder, Depths));
                AddSeries(log, "A", 10, 20, 28);
                // The reciprocal average is total depth over total travel time. Two 5 ft intervals
                // give 10 / (5/410.9 + 5/578.9) ≈ 10 / 0.020805 ≈ 480.6 ft/s.
                float average = 10 / (5 / A10 + 5 / A15);

                Assert.Equal(average, log.GetReciprocalAveragedVelocity(0, out float minDepth, out float maxDepth, out float least, out float greatest), 2);
                // The out values report the depth span used and the slowest and fastest interval
                // velocities within it.
                Assert.Equal(new[] { 5f, 15, A10, A15 }, new[] { minDepth, maxDepth, least, greatest });
                float[][] points = log.GetShearWaveVsPoints(0).ToArray();
                // The average is drawn from 5 to 15 ft. The interval velocities follow just below
                // 15 ft in 0.01 ft steps, each after a NaN point that breaks the line.
                Assert.Equal(new[] { 5f, 15, 15.01f, 15.02f, 15.03f, 15.04f }, points.Select(p => p[0]));
                Assert.Equal(new[] { average, average, float.NaN, A10, float.NaN, A15 }.Select(v => Math.Round(v, 2)), points.Select(p => Math.Round(p[1], 2)));

                try
                {
                    UnitSettings.SetCurrentUnit(UnitSystem.Metric);
                    float[] metric = log.GetShearWaveVsPoints(0).First();
                    // In metric, depth and velocity are both converted: 5 ft is 1.524 m and the
                    // average becomes about 146.5 m/s.
                    Assert.Equal(5 * 0.3048, metric[0], 4);
                    Assert.Equal(average * 0.3048, metric[1], 2);
                    Assert.Equal(0.5 * 0.3048, log.GetConvertedVerticalOffset(), 4);
                }
                finally
                {
                    UnitSettings.SetCurrentUnit(UnitSystem.English);
                }

                // Fewer than two intervals within the cutoff give no average.
                log.CutoffDepth = 12;
                Assert.True(float.IsNaN(log.GetReciprocalAveragedVelocity(0, out _, out _, out _, out _)));

                // A series with no picks yet, beside one with picks, has no velocities either.
                log.ArrivalSeriesCollection.Add(new ShearWaveArrivalPointCollection("B", log.HorizontalOffset));
                // Series 1 has no picks, so its least and greatest values come back as NaN as
                // well.
                Assert.True(float.IsNaN(log.GetReciprocalAveragedVelocity(1, out _, out _, out least, out greatest)));
                Assert.Equal(new[] { float.NaN, float.NaN }, new[] { least, greatest });
            }
        }

        [Fact]
        public void SeriesNamesFollowTheirIndex()
        {
            using (var folder = new TempFolder())
            {
                ShearWaveLog log = LoadLog(Composition.Build(), TestFolder(folder, Depths));
                AddSeries(log, "A", 10);
                AddSeries(log, "B", 10);

                // `NumberOfIndexes` counts the series added; the picks in them don't matter.
                Assert.Equal(2, log.NumberOfIndexes);
                Assert.Equal("Vs_rec_B_sec", log.GetShearWaveVelocitySeriesName(1));
                Assert.Equal("comp_A_sec", log.GetShearWaveVsSeriesName(0));
                // Both name lookups return null past the last series instead of throwing.
                Assert.Null(log.GetShearWaveVelocitySeriesName(2));
                Assert.Null(log.GetShearWaveVsSeriesName(2));
            }
        }

        [Fact]
        public void RowVelocityIsTheSeriesOrTheLeastGreatestAndAverageOfTheShortestIntervals()
        {
            using (var folder = new TempFolder())
            {
                ShearWaveLog log = LoadLog(Composition.Build(), TestFolder(folder, Depths));
                AddSeries(log, "A", 10, 20, 28);
                AddSeries(log, "B", 10, 22, 30);
                FloatRow row10 = log.DataTable[2], row5 = log.DataTable[1], row15 = log.DataTable[3];

                // Primary follows the series at the index given, so index 1 gives series B's 10 ft
                // velocity.
                Assert.Equal(B10, log.GetShearWaveVelocityFromRow(ColumnTypeRel.Primary, row10, 1));
                Assert.Equal(B10, log.GetShearWaveVelocityFromRow(ColumnTypeRel.Min, row10, 0));
                Assert.Equal(A10, log.GetShearWaveVelocityFromRow(ColumnTypeRel.Max, row10, 0));
                Assert.Equal((A10 + B10) / 2, log.GetShearWaveVelocityFromRow(ColumnTypeRel.Alias, row10, 0), 3);
                // At 5 ft there is no interval yet, so no velocity exists there.
                Assert.True(float.IsNaN(log.GetShearWaveVelocityFromRow(ColumnTypeRel.Min, row5, 0)));

                float average = log.GetReciprocalAveragedVelocity(0, out _, out _, out _, out _);
                // The Vs of a row inside the averaged span is the series' reciprocal average.
                Assert.Equal(average, log.GetShearWaveVsFromRow(row5, 0));
                log.CutoffDepth = 12;
                // With the cutoff at 12 ft, fewer than two intervals remain, so even a row inside
                // them gets NaN.
                Assert.True(float.IsNaN(log.GetShearWaveVsFromRow(row15, 0)));

                // A series whose pick at 10 ft has no time has the shortest interval there but no
                // velocity: the others decide.
                log.ArrivalSeriesCollection.Add(new ShearWaveArrivalPointCollection("C", log.HorizontalOffset)
                {
                    new ShearWaveArrivalPoint(7, 12), new ShearWaveArrivalPoint(10, float.NaN),
                });
                // Series C's 7–10 ft interval is 3 ft, shorter than the others' 5 ft, but its NaN
                // time gives no velocity, so Min and Alias still come from A and B.
                Assert.Equal(B10, log.GetShearWaveVelocityFromRow(ColumnTypeRel.Min, row10, 0));
                Assert.Equal((A10 + B10) / 2, log.GetShearWaveVelocityFromRow(ColumnTypeRel.Alias, row10, 0), 3);
            }
        }

        [Fact]
        public void PicksAreSavedLoadedAndCleared()
        {
            using (var folder = new TempFolder())
            {
                string path = TestFolder(folder, Depths);
                ShearWaveLog log = LoadLog(Composition.Build(), path);
                AddSeries(log, "A", 10, 20, 28);
                // The chosen channel is saved with the picks and comes back on reload.
                log.SetChannel(1);
                log.SaveShearWaveData(false);

                ShearWaveLog reopened = LoadLog(Composition.Build(), path);
                var questions = new List<string>();
                // The clicker records the text of each dialog it answers; the load question is the
                // second text recorded.
                Modal.Steps(Modal.Click("Yes", questions));
                reopened.LoadShearWaveData(true, false);
                Assert.Equal("Load the saved shear wave data of 'scpt'?", questions[1]);
                Assert.Equal(1, reopened.Channel);
                Assert.Equal(new[] { "A" }, reopened.ArrivalSeriesCollection.Select(s => s.Name));
                Assert.Equal(new[] { 10f, 20, 28 }, reopened.ArrivalSeriesCollection[0].Select(p => p.Time));

                // A change is offered for saving before the picks are cleared; declined, the saved
                // picks stay as they were.
                reopened.ArrivalSeriesCollection[0].Add(new ShearWaveArrivalPoint(20, 35));
                ModalRun declined = Modal.Steps(Modal.Click("No", questions));
                reopened.ClearShearWaveData();
                Assert.Equal(1, declined.StepsRun);
                // The override question is asked because the added pick left unsaved changes.
                // Answering No skips saving but still clears the picks.
                Assert.Equal("Override shear wave data in 'scpt'?", questions[3]);
                Assert.False(reopened.ArrivalSeriesCollection.HasData);

                // These arguments load the saved picks without asking. The result is the three
                // saved picks, not the four held before clearing, so declining the save did keep
                // the file as it was.
                reopened.LoadShearWaveData(false, true);
                Assert.Equal(3, reopened.ArrivalSeriesCollection[0].Count);
                reopened.ClearShearWaveData();
                // With both flags false, no picks are loaded.
                reopened.LoadShearWaveData(false, false);
                Assert.False(reopened.ArrivalSeriesCollection.HasData);
            }
        }

        [Fact]
        public void ReportPrintsTheGraphTheTableAcrossPagesAndTheImage()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                // Sixty depths from 1 to 60 ft make the table long enough to run over several
                // pages.
                float[] depths = Enumerable.Range(1, 60).Select(d => (float)d).ToArray();
                ShearWaveLog log = LoadLog(container, TestFolder(folder, depths));
                var series = new ShearWaveArrivalPointCollection("A", log.HorizontalOffset);
                foreach (float depth in depths)
                {
                    // The picks come 0.9 ms later for each foot, so every interval has a time and
                    // a velocity.
                    series.Add(new ShearWaveArrivalPoint(depth, 8 + depth * 0.9f));
                }
                log.ArrivalSeriesCollection.Add(series);

                DisplayPrintObject report = container.Resolve<Func<IReferenceLog, DisplayPrintObject>>()(log);
                var preview = new PreviewPrintController();
                report.PrintController = preview;
                ModalRun settings = Modal.Steps(Modal.Click("OK"));
                // The first print asks for settings once, and "OK" accepts them.
                report.Print();
                Assert.Equal(1, settings.StepsRun);
                Assert.Same(series, report.SelectedPointCollection);
                int pages = preview.GetPreviewPageInfo().Length;
                // At least four pages: the graph, two or more table pages, and a final page.
                Assert.True(pages >= 4, pages + " pages");

                // The settings are asked for once; a second print reuses them.
                ModalRun again = Modal.Steps();
                report.Print();
                Assert.Empty(again.Unexpected);
                Assert.Equal(pages, preview.GetPreviewPageInfo().Length);
                // The page before the last is kept as the table's last page so it can be compared
                // after the graph is dropped.
                Image lastTablePage = preview.GetPreviewPageInfo()[pages - 2].Image;
                report.Dispose();

                // With the graph left out, the table's last page, summary rows included, is the
                // same as before.
                DisplayPrintObject tableOnly = container.Resolve<Func<IReferenceLog, DisplayPrintObject>>()(log);
                tableOnly.PrintController = preview = new PreviewPrintController();
                Modal.Steps(form =>
                {
                    // The check box is found by its text, so renaming it breaks this test.
                    Modal.All<CheckBox>(form).First(c => c.Text == "Velocity graph").Checked = false;
                    Modal.Click("OK")(form);
                });
                tableOnly.Print();
                // Dropping the graph removes exactly one page, so the table's last page moves from
                // pages − 2 to pages − 3.
                Assert.Equal(pages - 1, preview.GetPreviewPageInfo().Length);
                Func<Image, byte[]> png = image =>
                {
                    using (var stream = new MemoryStream())
                    {
                        image.Save(stream, ImageFormat.Png);
                        return stream.ToArray();
                    }
                };
                // The two pages are compared as PNG bytes, so they must match pixel for pixel.
                Assert.True(png(lastTablePage).SequenceEqual(png(preview.GetPreviewPageInfo()[pages - 3].Image)));

                DisplayPrintObject cancelled = container.Resolve<Func<IReferenceLog, DisplayPrintObject>>()(log);
                cancelled.PrintController = preview = new PreviewPrintController();
                Modal.Steps(Modal.Click("Cancel"));
                cancelled.Print();
                // Cancelling the settings prints nothing.
                Assert.Empty(preview.GetPreviewPageInfo());
            }
        }

        [Fact]
        public void SeriesWithNoPicksCannotBeConfirmedAloneButPrintsBesideOneWithPicks()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                ShearWaveLog log = LoadLog(container, TestFolder(folder, Depths));
                DisplayPrintObject report = container.Resolve<Func<IReferenceLog, DisplayPrintObject>>()(log);
                var preview = new PreviewPrintController();
                report.PrintController = preview;
                bool confirmed = true;
                // With no series, "OK" doesn't close the dialog with an OK result, so the script
                // reads the result and then cancels to close it.
                ModalRun settings = Modal.Steps(form =>
                {
                    Modal.Click("OK")(form);
                    confirmed = form.DialogResult == DialogResult.OK;
                    Modal.Click("Cancel")(form);
                });

                report.Print();

                Assert.Equal(1, settings.StepsRun);
                Assert.False(confirmed);
                Assert.Empty(preview.GetPreviewPageInfo());

                // A series with no picks yet, chosen beside one with picks, prints its three pages.
                AddSeries(log, "A", 10, 20);
                log.ArrivalSeriesCollection.Add(new ShearWaveArrivalPointCollection("B", log.HorizontalOffset));
                DisplayPrintObject empty = container.Resolve<Func<IReferenceLog, DisplayPrintObject>>()(log);
                empty.PrintController = preview = new PreviewPrintController();
                Modal.Steps(form =>
                {
                    // The first combo box selects the series, and index 1 is the empty series B.
                    Modal.All<ComboBox>(form).First().SelectedIndex = 1;
                    Modal.Click("OK")(form);
                });
                empty.Print();
                Assert.Equal("B", empty.SelectedPointCollection.Name);
                // Printing series B alone gives three pages.
                Assert.Equal(3, preview.GetPreviewPageInfo().Length);
            }
        }

        [Fact]
        public void ButterworthFiltersDampAToneAboveTheCutoffAndPassOneBelow()
        {
            // Each tone is 2000 samples taken at 1000 samples per second, and every filter call
            // below has a 20 Hz cutoff.
            Func<double, double[]> tone = frequency => Enumerable.Range(0, 2000).Select(i => Math.Sin(2 * Math.PI * frequency * i / 1000)).ToArray();
            // Only the second half is measured, which leaves out the filter's start-up transient.
            Func<double[], double> amplitude = signal => signal.Skip(1000).Max(Math.Abs);

            double[] twoPoleLow = ButterworthFilter.Filter(tone(2), 20, 1000);
            double[] twoPoleHigh = ButterworthFilter.Filter(ButterworthFilters.TwoPole, tone(200), 20, 1000);
            double[] fourPoleLow = ButterworthFilter.Filter(ButterworthFilters.FourPole, tone(2), 20, 1000);
            double[] fourPoleHigh = ButterworthFilter.Filter(ButterworthFilters.FourPole, tone(200), 20, 1000);

            Assert.InRange(amplitude(twoPoleLow), 0.95, 1.01);
            Assert.InRange(amplitude(fourPoleLow), 0.95, 1.01);
            // At 200 Hz, ten times the cutoff, a two-pole Butterworth gain is 1/√(1 + 10⁴) ≈ 0.01.
            Assert.InRange(amplitude(twoPoleHigh), 0.005, 0.02);
            // A four-pole filter at the same point gives 1/√(1 + 10⁸) ≈ 0.0001.
            Assert.InRange(amplitude(fourPoleHigh), 0, 0.0005);
            // At the cutoff, a Butterworth filter passes 1/√2 of the amplitude.
            Assert.InRange(amplitude(ButterworthFilter.Filter(ButterworthFilters.FourPole, tone(20), 20, 1000)), 0.68, 0.74);
            // A filter value outside the enum's named members returns null instead of throwing.
            Assert.Null(ButterworthFilter.Filter((ButterworthFilters)7, tone(2), 20, 1000));
        }
    }
}
