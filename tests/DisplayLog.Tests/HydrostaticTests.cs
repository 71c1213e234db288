/*
 * Tests loading an FFD/HPT hydrostatic log from a zipped archive and building its graph through
 * the container. Each test writes an archive into a temporary folder with Archive, loads it with
 * LoadLog, and resolves the graph through the container's factory with GraphOf. The tests cover
 * what InitLog reads, its refusal of another log type, and response-file changes with their
 * events. They also cover the links between log, graph and dissipation graph, manual water levels,
 * and the static pressure overlay passed to the chart store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataModel;
using DisplayLog.Displayables.DisplayLogs;
using Fennoro.Log.Data;
using Fennoro.Log.Graph;
using StaticPressure;
using Unity;
using Xunit;

namespace DisplayLog.Tests
{
    public class HydrostaticTests
    {
        /// <summary>
        /// An FFD/HPT log archive: rows at 5 to 25 ft, a response file read 14.7 psi at the
        /// surface, and dissipation tests at 10 ft (two, settling at 18.7 psi) and 20 ft.
        /// </summary>
        internal static string Archive(TempFolder folder, string name, string dataEntry, bool withTests = true)
        {
            // Each data row holds the depth, the depth in metres, then 100 + d, d − 0.5, 10 + d
            // and 1.
            var entries = new Dictionary<string, string>
            {
                { name + ".nfo", "FFD log " + name },
                { name + "." + dataEntry, LogFiles.Rows(new[] { 5f, 10, 15, 20, 25 }.Select(d => new[] { d, d * 0.3048f, 100 + d, d - 0.5f, 10 + d, 1 })) },
                { name + ".dsp.rsp", "0 14.7\n1 14.8" },
            };
            // Leaving the tests out gives a log with no dissipation data, which the graph test
            // uses for its untested case.
            if (withTests)
            {
                // Blank lines separate the tests: two at 10 ft and then one at 20 ft, each a list
                // of readings over time.
                entries[name + ".dsp"] = LogFiles.Rows(new[] { LogFiles.Dissipation(0, 10, 20), LogFiles.Dissipation(1, 10, 19) })
                    + "\n\n" + LogFiles.Rows(new[] { LogFiles.Dissipation(0, 10, 19.5f), LogFiles.Dissipation(1, 10, 18.7f) })
                    + "\n\n" + LogFiles.Rows(new[] { LogFiles.Dissipation(0, 20, 25), LogFiles.Dissipation(1, 20, 23) });
            }
            return LogFiles.Archive(folder.File(name + ".zip"), entries);
        }

        internal static HydrostaticLog LoadLog(IUnityContainer container, string path)
        {
            var log = container.Resolve<HydrostaticLog>();
            // Loads with the FFDHpt table definition, the archive's folder and the name "ffd".
            log.InitLog(path, new LogTableDefinition(LogType.FFDHpt), Path.GetDirectoryName(path), "ffd", null);
            return log;
        }

        private static HydrostaticLogGraph GraphOf(IUnityContainer container, HydrostaticLog log)
        {
            // The container's factory chooses the graph for the log. The cast throws
            // InvalidCastException if the factory builds anything other than a
            // HydrostaticLogGraph.
            return (HydrostaticLogGraph)container.Resolve<Func<ILogDataSource, ILogStackedGraph>>()(log);
        }

        [Fact]
        public void InitLogReadsTheDataTheResponseTheTestsAndTheWaterLevels()
        {
            using (var folder = new TempFolder())
            {
                HydrostaticLog log = LoadLog(Composition.Build(), Archive(folder, "ffd", "ffdhpt.log"));

                Assert.Equal(LogType.FFDHpt, log.LogType);
                Assert.Equal(new[] { 5f, 10, 15, 20, 25 }, log.DataTable.Select(r => r[0]));
                // Row 4 is the 25 ft row, and column 4 holds 10 + 25 = 35.
                Assert.Equal(35f, log.DataTable[4][4]);
                Assert.Equal("FFD log ffd", log.InfText);
                // The atmospheric pressure is the reading on the response file's 0 line, 14.7.
                Assert.Equal(14.7f, log.AtmosphericPsi);
                Assert.Equal("0 14.7\n1 14.8", log.RspText);
                // The two 10 ft tests form one case, and the 20 ft test forms another.
                Assert.Equal(new[] { 2, 1 }, log.DissipationLog.Cases.Select(c => c.Count));
                Assert.Equal(new[] { 10f, 20 }, log.HydrostaticData.GetSwlPoints().Select(p => p.Depth));
                // Each level matches the last reading of its depth's final test minus the
                // atmospheric pressure: 18.7 − 14.7 = 4.0 and 23 − 14.7 = 8.3.
                Assert.Equal(new[] { 4.0, 8.3 }, log.HydrostaticData.GetSwlPoints().Select(p => Math.Round(p.Value, 3)));
                Assert.Empty(log.HydrostaticData.GetManualSwlPoints());
            }
        }

        /// <summary>
        /// A log type mismatch must throw ArgumentException and leave the log untouched, with no
        /// path, table or hydrostatic data set.
        /// </summary>
        [Fact]
        public void InitLogRefusesAnotherLogTypeBeforeReadingAnything()
        {
            using (var folder = new TempFolder())
            {
                var log = Composition.Build().Resolve<HydrostaticLog>();
                Assert.Throws<ArgumentException>(() => log.InitLog(Archive(folder, "ffd", "ffdhpt.log"), new LogTableDefinition(LogType.Hpt), folder.Path, "ffd", null));
                Assert.Null(log.FilePath);
                Assert.Null(log.DataTable);
                Assert.Null(log.HydrostaticData);
            }
        }

        /// <summary>
        /// A response file with no readable pressure returns null and raises no event. A good file
        /// returns its text and raises AtmosphericPsiChanged on the graph first and then on the
        /// log. The levels are then recomputed: 18.7 − 14.2 = 4.5 at 10 ft.
        /// </summary>
        [Fact]
        public void ChosenResponseFileChangesTheAtmosphericPressureForTheLogAndItsGraph()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                HydrostaticLog log = LoadLog(container, Archive(folder, "ffd", "ffdhpt.log"));
                HydrostaticLogGraph graph = GraphOf(container, log);
                var senders = new List<object>();
                log.AtmosphericPsiChanged += (sender, e) => senders.Add(sender);
                graph.AtmosphericPsiChanged += (sender, e) => senders.Add(sender);
                File.WriteAllText(folder.File("bad.rsp"), "surface reading");
                File.WriteAllText(folder.File("good.rsp"), "0 14.2\n1 14.3");

                Assert.Null(graph.ReadRspFile(folder.File("bad.rsp")));
                Assert.Empty(senders);
                Assert.Equal("0 14.2\n1 14.3", graph.ReadRspFile(folder.File("good.rsp")));

                Assert.Equal(new object[] { graph, log }, senders);
                Assert.Equal(14.2f, graph.AtmosphericPsi);
                Assert.Equal("0 14.2\n1 14.3", log.RspText);
                Assert.Equal(4.5, Math.Round(graph.HydrostaticData.GetSwlPoints()[0].Value, 3));
            }
        }

        /// <summary>
        /// The store is registered before the graph is built, because the graph registers itself
        /// with IHydrostaticChartStore when it is created. The graph shares the log's dissipation
        /// cases and hydrostatic data by reference. An archive without tests gives neither a
        /// dissipation log nor a dissipation graph.
        /// </summary>
        [Fact]
        public void GraphIsBuiltOnTheLogWithItsDissipationGraphAndIsRegisteredInTheChartStore()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                var store = new HydrostaticChartStore();
                container.RegisterInstance<IHydrostaticChartStore>(store);
                HydrostaticLog log = LoadLog(container, Archive(folder, "ffd", "ffdhpt.log"));

                HydrostaticLogGraph graph = GraphOf(container, log);

                Assert.Same(log, graph.Log);
                Assert.Same(graph, store.Graph);
                Assert.Same(graph.DissipationLogGraph, graph.DissipationLog);
                Assert.Same(log.DissipationLog, graph.DissipationLogGraph.DissipationLog);
                Assert.Same(graph, graph.DissipationLogGraph.Parent);
                Assert.Same(log.DissipationLog.Cases, graph.DissipationLog.Cases);
                Assert.Same(log.HydrostaticData, graph.HydrostaticData);
                Assert.Equal("FFD log ffd", graph.InfText);

                HydrostaticLog untested = LoadLog(container, Archive(folder, "plain", "ffdhpt.log", withTests: false));
                Assert.Null(untested.DissipationLog);
                Assert.Null(GraphOf(container, untested).DissipationLogGraph);
            }
        }

        /// <summary>
        /// Saved manual water levels are read from a .customdata file next to the archive.
        /// </summary>
        [Fact]
        public void ManualWaterLevelsAreReplacedFromTheAdditionalData()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                string path = Archive(folder, "ffd", "ffdhpt.log");
                HydrostaticLogGraph graph = GraphOf(container, LoadLog(container, path));
                IList<SwlPoint> manual = graph.HydrostaticData.GetManualSwlPoints();
                manual.Add(new SwlPoint(1, 1, true));

                // Without saved levels the points stay as they are.
                graph.LoadManualSwlData(false, false);
                Assert.Single(manual);

                // Two saved levels are written, at 12 ft and 18 ft.
                File.WriteAllText(path + ".customdata", "{ \"ManualSwlDataSet\": [ { \"Depth\": 12, \"Value\": 5.5 }, { \"Depth\": 18, \"Value\": 7.5 } ] }");
                // With true as the first argument, one prompt appears, and answering No keeps the
                // existing point.
                ModalRun declined = Modal.Steps(Modal.Click("No"));
                graph.LoadManualSwlData(true, false);
                Assert.Equal(1, declined.StepsRun);
                Assert.Single(manual);

                graph.LoadManualSwlData(false, false);
                // A second load still yields the same two points, so loading replaces the list's
                // contents rather than appending. The list instance itself is kept, since the
                // reference taken earlier sees the change.
                graph.LoadManualSwlData(false, false);
                Assert.Equal(new[] { 12f, 18 }, manual.Select(p => p.Depth));
                Assert.Equal(new[] { 5.5f, 7.5f }, manual.Select(p => p.Value));
                Assert.True(manual.All(p => p.Manual));
            }
        }

        /// <summary>
        /// The overlay inputs must reach the store as the same instances.
        /// </summary>
        [Fact]
        public void StaticPressureOverlayReachesTheChartStore()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                var store = new HydrostaticChartStore();
                container.RegisterInstance<IHydrostaticChartStore>(store);
                HydrostaticLogGraph graph = GraphOf(container, LoadLog(container, Archive(folder, "ffd", "ffdhpt.log")));
                var input = new StaticPressureInput();
                var result = new StaticPressureResult();
                var depth = new SeriesData(ColumnType.Depth);
                var psi = new SeriesData(ColumnType.Pressure);

                graph.UpdateStaticPressureNodesOverlay(input, depth, psi, result);

                Assert.Same(input, store.Input);
                Assert.Same(depth, store.DepthSeries);
                Assert.Same(psi, store.PsiSeries);
                Assert.Same(result, store.Result);
            }
        }
    }
}
