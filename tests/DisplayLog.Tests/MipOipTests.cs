/*
 * Checks how MIP and OIP HPT logs load from a zipped archive and how their graphs build on them.
 * Every archive comes from one builder that writes five depth rows, an info text, an atmospheric
 * response file and two dissipation rows, and each log type adds its own entries on top. Logs and
 * graphs are resolved from a freshly built Unity container, so no state carries over between
 * tests. Where a test registers its own `HydrostaticChartStore`, it must do so before the graph is
 * resolved, because the graph reports itself to that store while it is being built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataModel;
using Fennoro.Log.Data;
using Fennoro.Log.Graph;
using QUAREREX;
using Unity;
using Xunit;

namespace DisplayLog.Tests
{
    public class MipOipTests
    {
        /// <summary>
        /// A log archive of the type: rows at 5 to 25 ft, its info text, a response file read
        /// 14.7 psi at the surface, dissipation tests at 10 ft, and the other entries given.
        /// </summary>
        private static string Archive(TempFolder folder, string name, LogType type, string info, Dictionary<string, string> more)
        {
            // Row width follows the log type's column list, so the same builder suits both MIP and
            // OIP. Column 0 holds the depth and column c holds depth*10+c; with three columns, for
            // example, the 5 ft row is 5, 51, 52.
            int columns = LogTypeSpecific.For(type).ColumnTypes.Count;
            // The two dissipation rows end at 20 and then 18.7 psi at 10 ft. Less the 14.7 psi
            // from the response file, the MIP test expects a water-level value of 4.0.
            var entries = new Dictionary<string, string>
            {
                { name + ".nfo", info },
                { name + "." + type.ToString().ToLowerInvariant() + ".log", LogFiles.Rows(new[] { 5f, 10, 15, 20, 25 }.Select(d => Enumerable.Range(0, columns).Select(c => c == 0 ? d : d * 10 + c).ToArray())) },
                { name + ".dsp.rsp", "0 14.7" },
                { name + ".dsp", LogFiles.Rows(new[] { LogFiles.Dissipation(0, 10, 20), LogFiles.Dissipation(1, 10, 18.7f) }) },
            };
            // The extra entries are written by key after the defaults, so an entry with the same
            // name replaces the default one instead of adding a duplicate.
            foreach (var entry in more)
            {
                entries[entry.Key] = entry.Value;
            }
            return LogFiles.Archive(folder.File(name + ".zip"), entries);
        }

        private static string MipArchive(TempFolder folder)
        {
            // The info text names detectors 1 and 3. The pre-response file has two rows, starting
            // at 0 and 1, and no post-response file is written.
            return Archive(folder, "mip", LogType.MipHpt, "Probe MIP-7\nDetector 1: PID (uV)\nDetector 3: XSD (mV)\n",
                new Dictionary<string, string> { { "mip.pre.rsp", "0 1 2 3 4\n1 5 6 7 8" } });
        }

        private static string OipArchive(TempFolder folder)
        {
            // The OIP info text is a plain line with no detector entries. Of the four JSON
            // entries, the test expects only the three image files to become stills, at 5, 12.3
            // and 20 ft.
            return Archive(folder, "oip", LogType.OipHpt, "OIP log", new Dictionary<string, string>
            {
                { "image12_3050j.json", "{}" }, { "image5_0000lf.json", "{}" }, { "image20_00100dsp.json", "{}" }, { "standoff_sheet.json", "{}" },
            });
        }

        private static T Load<T>(IUnityContainer container, string path, LogType type) where T : HptLogBase
        {
            // `InitLog` is given the archive's folder and its name without `.zip`, just as the MIP
            // test passes them by hand.
            var log = container.Resolve<T>();
            log.InitLog(path, new HptLogDefinition(type), Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path), null);
            return log;
        }

        private static T GraphOf<T>(IUnityContainer container, ILogDataSource log)
        {
            // The graph is built through the container's factory and cast to the type asked for,
            // so asking for the wrong graph type throws `InvalidCastException`.
            return (T)container.Resolve<Func<ILogDataSource, ILogStackedGraph>>()(log);
        }

        [Fact]
        public void MipHptLogReadsItsDataDetectorsTitlesAndResponses()
        {
            using (var folder = new TempFolder())
            {
                var log = Composition.Build().Resolve<MipHptLog>();
                var changed = new List<string>();
                // The handler is attached before `InitLog`, so the titles raised during loading
                // are caught. A sender other than the log itself is recorded as a marker string,
                // which would make the assertion fail.
                log.ValueTypeTitleChanged += (sender, e) => changed.Add(sender == log ? log.GetValueTypeTitle(e.GetValueType()) : "other sender");

                log.InitLog(MipArchive(folder), new HptLogDefinition(LogType.MipHpt), folder.Path, "mip", null);

                Assert.Equal(new[] { 5f, 10, 15, 20, 25 }, log.DataTable.Select(r => r[0]));
                // Each detector takes its name and unit from its "Detector N: NAME (UNIT)" line
                // and keeps N as its number, so the second detector is 3, not 2.
                Assert.Equal(new[] { "PID uV 1", "XSD mV 3" }, log.Detectors.Select(d => d.Name + " " + d.Unit + " " + d.Number));
                Assert.Equal(new[] { "PID (uV)", "XSD (mV)" }, changed);
                Assert.Equal("Pressure", log.GetValueTypeTitle(new SeriesData(ColumnType.Pressure)));
                Assert.Equal(new[] { 0f, 1 }, log.PreResponse.DataTable.Select(r => r[0]));
                // The pre-response shares the parent log's detector list itself, not a copy of it.
                Assert.Same(log.Detectors, log.PreResponse.Detectors);
                Assert.Null(log.PostResponse);
                Assert.Equal(14.7f, log.AtmosphericPsi);
                // The single water-level point holds the last dissipation pressure less the
                // atmospheric value: 18.7 − 14.7 = 4.0, compared to 4 decimals.
                Assert.Equal(18.7f - 14.7f, log.HydrostaticData.GetSwlPoints().Single().Value, 4);

                var other = Composition.Build().Resolve<MipHptLog>();
                // A definition whose type doesn't match the log class is refused with this
                // message, and `DataTable` stays null, so the refusal comes before any rows are
                // read.
                Assert.Equal("Invalid logType.", Assert.Throws<ArgumentException>(() =>
                    other.InitLog(MipArchive(folder), new HptLogDefinition(LogType.OipHpt), folder.Path, "mip", null)).Message);
                Assert.Null(other.DataTable);
            }
        }

        [Fact]
        public void MipHptGraphHasItsResponseAndDissipationGraphsManualLevelsAndOverlay()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                var store = new HydrostaticChartStore();
                // The store is registered before the graph is resolved, because the graph
                // registers itself and its overlay with whatever store the container supplies.
                container.RegisterInstance<IHydrostaticChartStore>(store);
                string path = MipArchive(folder);
                // The `.customdata` file sits next to the archive and holds one manual water
                // level, at 12 ft. The graph test expects the graph to pick it up.
                File.WriteAllText(path + ".customdata", "{ \"ManualSwlDataSet\": [ { \"Depth\": 12, \"Value\": 5.5 } ] }");
                MipHptLog log = Load<MipHptLog>(container, path, LogType.MipHpt);

                // Building the MIP graph raises exactly one modal question, and the scripted
                // answer is "Yes"; `asked.StepsRun` confirms that it was shown.
                ModalRun asked = Modal.Steps(Modal.Click("Yes"));
                var graph = GraphOf<MipHptLogGraph>(container, log);

                Assert.Equal(1, asked.StepsRun);
                Assert.Same(log.PreResponse, graph.PreResponseGraph.Response);
                Assert.Same(graph.PreResponseGraph, graph.PreResponse);
                Assert.Null(graph.PostResponseGraph);
                Assert.Same(log.DissipationLog, graph.DissipationLogGraph.DissipationLog);
                Assert.Same(graph, graph.DissipationLogGraph.Parent);
                Assert.Same(log.Detectors, graph.Detectors);
                Assert.Equal(new[] { 12f }, graph.HydrostaticData.GetManualSwlPoints().Select(p => p.Depth));
                Assert.Same(graph, store.Graph);

                var senders = new List<object>();
                graph.AtmosphericPsiChanged += (sender, e) => senders.Add(sender);
                File.WriteAllText(folder.File("new.rsp"), "0 14.1");
                // `ReadRspFile` returns the file's text, raises `AtmosphericPsiChanged` once with
                // the graph as sender, and takes 14.1 as the new atmospheric pressure.
                Assert.Equal("0 14.1", graph.ReadRspFile(folder.File("new.rsp")));
                Assert.Equal(new object[] { graph }, senders);
                Assert.Equal(14.1f, graph.AtmosphericPsi);

                var overlay = new StaticPressure.StaticPressureInput();
                graph.UpdateStaticPressureNodesOverlay(overlay, new SeriesData(ColumnType.Depth), new SeriesData(ColumnType.Pressure), null);
                // Updating the overlay hands the same input object to the store; it is not copied.
                Assert.Same(overlay, store.Input);
            }
        }

        [Fact]
        public void OipHptLogReadsItsImagesAndRefusesAnotherLogType()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                var log = Load<OipHptLog>(container, OipArchive(folder), LogType.OipHpt);

                // The stills come out sorted by depth, whatever order the image entries had in the
                // archive.
                Assert.Equal(new[] { 5f, 12.3f, 20 }, log.StillArray);
                Assert.Equal(14.7f, log.AtmosphericPsi);
                Assert.NotNull(log.DissipationLog);
                Assert.Equal(new[] { 5f, 10, 15, 20, 25 }, log.DataTable.Select(r => r[0]));

                var other = container.Resolve<OipHptLog>();
                // The OIP log refuses the wrong log type too, but with this message text. Its
                // still list stays empty afterwards.
                Assert.Equal("53462", Assert.Throws<ArgumentException>(() =>
                    other.InitLog(OipArchive(folder), new HptLogDefinition(LogType.MipHpt), folder.Path, "oip", null)).Message);
                Assert.Empty(other.StillArray);
            }
        }

        [Fact]
        public void OipImagesAreChosenByDepthByNameAndWithTheArrowKeys()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                var log = Load<OipHptLog>(container, OipArchive(folder), LogType.OipHpt);
                var graph = GraphOf<OipHptLogGraph>(container, log);
                int changes = 0;
                log.SelectedImageChanged += (sender, e) => changes++;

                // Among the stills at 5, 12.3 and 20 ft, a request for 11 ft selects the 12.3 ft
                // image.
                graph.SetImageToDepth(11);
                Assert.Equal("image12_3050j.json", log.SelectedImage);
                // Names are matched regardless of case, but `SelectedImage` keeps the name as the
                // archive spells it.
                graph.SetImage("IMAGE20_00100DSP.JSON");
                Assert.Equal("image20_00100dsp.json", log.SelectedImage);
                Assert.Equal(2, changes);

                // Holding Up steps twice; only the release tells of the new image.
                graph.ArrowPressed(Keys.Up);
                // Starting from the 20 ft image, two Up presses step to 12.3 ft and then to 5 ft,
                // yet `changes` stays at 2.
                graph.ArrowPressed(Keys.Up);
                Assert.Equal(2, changes);
                graph.ArrowReleased(Keys.Up);
                Assert.Equal("image5_0000lf.json", log.SelectedImage);
                Assert.Equal(3, changes);
                graph.ArrowPressed(Keys.Up);
                // Up on the shallowest image leaves the selection where it is; it doesn't wrap
                // round to the deepest.
                Assert.Equal("image5_0000lf.json", log.SelectedImage);
            }
        }

        [Fact]
        public void OipHptGraphMarksTheImageDepthsAndDisposesItsLog()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                var store = new HydrostaticChartStore();
                container.RegisterInstance<IHydrostaticChartStore>(store);
                var log = Load<OipHptLog>(container, OipArchive(folder), LogType.OipHpt);
                var graph = GraphOf<OipHptLogGraph>(container, log);
                var changed = new List<string>();
                graph.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

                Assert.Same(log.DissipationLog, graph.DissipationLogGraph.DissipationLog);
                Assert.Empty(graph.HydrostaticData.GetManualSwlPoints());
                Assert.Same(graph, store.Graph);
                try
                {
                    // `UnitSettings` holds a global unit, so the test restores English in
                    // `finally`; otherwise later tests would run in metric.
                    UnitSettings.SetCurrentUnit(UnitSystem.Metric);
                    graph.Graph.Size = new System.Drawing.Size(300, 400);
                }
                finally
                {
                    UnitSettings.SetCurrentUnit(UnitSystem.English);
                }
                // Switching the unit and resizing together raise a single `PropertyChanged`, named
                // Graph.
                Assert.Equal(new[] { "Graph" }, changed);
                // The still depths are marked on the alternate axis in metres: 5, 12.3 and 20 ft ×
                // 0.3048 give 1.524, 3.749 and 6.096.
                Assert.Equal(new[] { 1.524, 3.749, 6.096 }, graph.Graph.AltAxisMarks.Select(m => Math.Round(m, 3)));
                Assert.True(graph.Graph.SecondaryAxis.Visible);

                // Disposing the graph also empties its log's still list and disposes the graph
                // control.
                graph.Dispose();
                Assert.Empty(log.StillArray);
                Assert.True(graph.Graph.IsDisposed);

                // A graph that never got its log, as after a failed load, is disposed all the same.
                var unloaded = container.Resolve<OipHptLogGraph>();
                unloaded.Dispose();
                Assert.True(unloaded.Graph.IsDisposed);
            }
        }
    }
}
