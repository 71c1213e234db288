/*
 * Exercises value-type registration, unit conversion, value-type change events and stacked-graph
 * construction against fully built containers. Each test calls Composition.Build, so objects the
 * container shares, such as the graph registry, are shared only within that test. The graph tests
 * write a small zip archive into a TempFolder, load it through a container-resolved log class, and
 * then turn the log into a graph through the resolved factory delegate. The log and graph work
 * stays inside the TempFolder using block, so the archive files are still there while the graphs
 * are built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using LogChanges;
using DataModel;
using LogPrinting;
using DisplayLog.Converters;
using DisplayLog.Logs;
using Fennoro.Log.Data;
using Fennoro.Log.Graph;
using Fennoro.Log.Model;
using QUAREREX;
using Unity;
using Xunit;

namespace DisplayLog.Tests
{
    public class ValueTypesAndGraphsTests
    {
        /// <summary>
        /// Resolves the named ISeriesData registration, so the name must be one of the registered
        /// column keys.
        /// </summary>
        private static ISeriesData ValueType(IUnityContainer container, string name)
        {
            return container.Resolve<ISeriesData>(name);
        }

        /// <summary>
        /// Builds a zip with one log entry named from the log name and the lower-cased type, so
        /// "single" with EC gives "single.ec.log". When withInfo is set, it also adds "single.nfo"
        /// holding "Log single", which the tests later read back as InfText.
        /// </summary>
        private static string Archive(TempFolder folder, string name, LogType type, bool withInfo)
        {
            // Every archive gets the same two rows of three numbers, so tests differ only in
            // names, types and the info entry.
            var entries = new Dictionary<string, string> { { name + "." + type.ToString().ToLowerInvariant() + ".log", "5 1.524 20\n10 3.048 30" } };
            if (withInfo)
            {
                entries[name + ".nfo"] = "Log " + name;
            }
            return LogFiles.Archive(folder.File(name + ".zip"), entries);
        }

        /// <summary>
        /// The type passed here must match the one used to build the archive, because the table
        /// definition is built from it. For ".../single.zip" the folder and the name "single" are
        /// passed as well.
        /// </summary>
        private static T Load<T>(IUnityContainer container, string path, LogType type) where T : LogBase
        {
            var log = container.Resolve<T>();
            log.InitLog(path, new LogTableDefinition(type), Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path), null);
            return log;
        }

        /// <summary>
        /// Returns object so each test casts to the graph class it expects; a wrong guess fails
        /// with InvalidCastException.
        /// </summary>
        private static object GraphOf(IUnityContainer container, ILogDataSource log)
        {
            return container.Resolve<Func<ILogDataSource, ILogStackedGraph>>()(log);
        }

        [Fact]
        public void RegistrarAddsEveryValueTypeOnceAndRefusesASecondStart()
        {
            IUnityContainer container = Composition.Build();
            IGraphData registry = container.Resolve<IGraphData>();
            var registrar = container.Resolve<IValueTypeRegistrar>();

            registrar.Initialize();

            var names = ValueTypeRegistrations.Columns.Keys;
            // Order and identity both matter: the registry must list exactly the instances named
            // resolution returns, in the key order of Columns.
            Assert.Equal(names.Select(name => ValueType(container, name)), registry.ValueTypes);
            Assert.Equal(ColumnType.Pressure, ValueType(container, "Pressure").ColumnType);
            // A second resolution gives the same registry, so the registrar and the test see one
            // shared instance.
            Assert.Same(registry, container.Resolve<IGraphData>());

            // A freshly resolved registrar also refuses, so the started state is not kept per
            // registrar instance.
            Assert.Throws<InvalidOperationException>(() => container.Resolve<IValueTypeRegistrar>().Initialize());
            // The refused start added no duplicates.
            Assert.Equal(names.Count(), registry.ValueTypes.Count);
        }

        [Fact]
        public void ConverterHostGivesTheConverterOfAValueTypeInTheCurrentUnits()
        {
            IUnityContainer container = Composition.Build();
            var host = container.Resolve<ConverterHost>();

            // English units are the default, which the finally block below restores.
            Assert.Equal("psi", host.GetConverter(ValueType(container, "Pressure")).CurrentUnit.Symbol);
            try
            {
                // UnitSettings is global, so the finally block puts English back for the tests
                // that follow.
                UnitSettings.SetCurrentUnit(UnitSystem.Metric);
                UnitConverter depth = host.GetConverter(ValueType(container, "Depth"));
                Assert.Equal("m", depth.CurrentUnit.Symbol);
                // 10 native depth units become 3.048 m, checked to six decimal places.
                Assert.Equal(3.048, depth.ConvertFromNative(10), 6);
            }
            finally
            {
                UnitSettings.SetCurrentUnit(UnitSystem.English);
            }
        }

        [Fact]
        public void LogValueTypeChangedEventArgsRefusesAnUndefinedKindAndMissingObjects()
        {
            IUnityContainer container = Composition.Build();
            var log = container.Resolve<MipHptLog>();
            ISeriesData pressure = ValueType(container, "Pressure");

            var args = new LogValueTypeChangedEventArgs(LogValueTypeChangedKind.Removed, log, pressure);
            Assert.Equal(LogValueTypeChangedKind.Removed, args.Kind);
            Assert.Same(log, args.Item);
            Assert.Same(pressure, args.Context);

            // Kind 3 is outside the defined values. The check also pins the parameter name the
            // constructor reports.
            Assert.Equal("80436", Assert.Throws<InvalidEnumArgumentException>(() => new LogValueTypeChangedEventArgs((LogValueTypeChangedKind)3, log, pressure)).ParamName);
            // A missing log and a missing value type are each rejected.
            Assert.Throws<ArgumentNullException>(() => new LogValueTypeChangedEventArgs(LogValueTypeChangedKind.Added, null, pressure));
            Assert.Throws<ArgumentNullException>(() => new LogValueTypeChangedEventArgs(LogValueTypeChangedKind.Added, log, null));
        }

        [Fact]
        public void SingleStackedGraphsAreInitialisedOnTheirLogs()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                var single = Load<SingleBaseLog>(container, Archive(folder, "single", LogType.EC, true), LogType.EC);
                var element = Load<CLog>(container, Archive(folder, "element", LogType.EC, true), LogType.EC);

                // The factory picks the graph class from the log class: SingleBaseLog gives
                // SingleStackedGraphLog, and CLog gives CSingleLogStackedGraph.
                var singleGraph = (SingleStackedGraphLog)GraphOf(container, single);
                var elementGraph = (CSingleLogStackedGraph)GraphOf(container, element);

                Assert.Same(single, singleGraph.Log);
                // InfText is the text of the archive's .nfo entry.
                Assert.Equal("Log single", singleGraph.InfText);
                Assert.Same(element, elementGraph.Log);
                Assert.Equal("Log element", elementGraph.InfText);
                // A SingleStackedGraphLog refuses a CLog, even though the factory accepts that
                // log.
                Assert.Throws<InvalidCastException>(() => container.Resolve<SingleStackedGraphLog>().InitBaseLog(element));
            }
        }

        [Fact]
        public void PrintFiltersKeepTheGraphsWhoseInfoTextIsSet()
        {
            using (var folder = new TempFolder())
            {
                IUnityContainer container = Composition.Build();
                var informed = Load<MipHptLog>(container, Archive(folder, "one", LogType.MipHpt, true), LogType.MipHpt);
                // "two" is archived without an .nfo entry, so its graph has no info text.
                var silent = Load<MipHptLog>(container, Archive(folder, "two", LogType.MipHpt, false), LogType.MipHpt);
                var alsoInformed = Load<OipHptLog>(container, Archive(folder, "three", LogType.OipHpt, true), LogType.OipHpt);
                var graphs = new LogBase[] { informed, silent, alsoInformed }.Select(log => (IHptLog)GraphOf(container, log)).ToList();

                // The extra item is the loaded log itself, not its graph. The expected Graphs
                // below show that it is dropped, as is the silent graph.
                var document = new InfTextPrintDocument(graphs.Concat(new IHptLog[] { informed }));

                Assert.Equal(new[] { graphs[0], graphs[2] }, document.Graphs);
                // Printing through PreviewPrintController renders pages in memory, so two preview
                // pages match the two kept graphs.
                var preview = new PreviewPrintController();
                document.PrintController = preview;
                document.Print();
                Assert.Equal(2, preview.GetPreviewPageInfo().Length);
            }
        }
    }
}
