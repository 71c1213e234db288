using System;
using System.Collections.Generic;
using DataModel;
using DisplayLog.Displayables.DisplayLogs;
using DisplayLog.Logs;
using Fennoro.Apps.DisplayLog;
using Fennoro.Log.Data;
using Fennoro.Log.Data.Seismic;
using Fennoro.Log.Graph;
using Fennoro.Log.Model;
using QUAREREX;
using Unity;

namespace DisplayLog
{
    /// <summary>
    /// Builds the container that the program's classes are created from. Unity makes only
    /// parameterless Funcs itself, so the factories with parameters are registered here.
    /// </summary>
    public static class Composition
    {
        /// <summary>
        /// The graph class for each log class.
        /// </summary>
        private static readonly Dictionary<Type, Type> GraphTypes = new Dictionary<Type, Type>
        {
            { typeof(HydrostaticLog), typeof(HydrostaticLogGraph) },
            { typeof(MipHptLog), typeof(MipHptLogGraph) },
            { typeof(OipHptLog), typeof(OipHptLogGraph) },
            { typeof(SingleBaseLog), typeof(SingleStackedGraphLog) },
            { typeof(CLog), typeof(CSingleLogStackedGraph) },
        };

        public static IUnityContainer Build()
        {
            var container = new UnityContainer();

            // Logs and their data tables.
            container.RegisterInstance<Func<ILogDataSource, ILogDataTable>>(source => new LogDataTable());
            container.RegisterInstance<Func<LogTableDefinition, LogBase>>(definition => container.Resolve<LogBase>());
            container.RegisterInstance<Func<HPTLog>>(() => container.Resolve<HPTLog>());
            container.RegisterSingleton<LogTypeList>();
            container.RegisterType<IAtmosphericDataFile, AtmosphericDataFile>();
            container.RegisterType<IPsiTableRepository, PsiTableRepository>();
            container.RegisterType<ITdPressureStore, TdPressureStore>();
            container.RegisterInstance<Func<IHydrostaticSource, IHydrostaticData>>(source => new HydrostaticData(source));

            // Graphs: the graph of a log is made for the log's class and initialised on the log.
            container.RegisterSingleton<IGraphData, GraphData>();
            container.RegisterFactory<LogModel.ILogService>(c => c.Resolve<IGraphData>());
            container.RegisterType<ISingleLogStackedGraphSettings, SingleLogStackedGraphSettings>();
            container.RegisterType<IHydrostaticChartStore, HydrostaticChartStore>();
            container.RegisterInstance<Func<IDissipationLog, IParentLogGraph, DissipationLogGraph>>((log, parent) => new DissipationLogGraph(log, parent));
            Func<ILogDataSource, ILogStackedGraph> graphFactory = source =>
                ((LogStackedGraphBase)container.Resolve(GraphTypes[source.GetType()])).InitBaseLog((ILog)source);
            container.RegisterInstance(graphFactory);
            container.RegisterInstance<Func<LogModel.IGraphLog, ILogStackedGraph>>(graphFactory);

            // MIP/HPT graphs: a graph for each response test of the log.
            container.RegisterInstance<Func<ResponseTest, ResponseTestGraph>>(response => new ResponseTestGraph(response));

            // Log merging.
            container.RegisterInstance<Func<FileWriterBase>>(() => new FileWriterBase());

            // Units: one registry of the converters that follow the unit system.
            container.RegisterSingleton<UnitChangeListener>();

            // Seismic logs and their printed report.
            container.RegisterInstance<Func<IReferenceLog, DisplayPrintObject>>(log =>
                new DisplayPrintObject(log, container.Resolve<LogDataSource>(), container.Resolve<UnitChangeListener>()));

            // Value types: each registered under its name, added to what the graphs share by the
            // registrar, which the start runs once.
            foreach (var valueType in ValueTypeRegistrations.Columns)
            {
                container.RegisterInstance<ISeriesData>(valueType.Key, new SeriesData(valueType.Value));
            }
            container.RegisterSingleton<IValueTypeRegistrar, ValueTypeRegistrar>();
            container.RegisterInstance<Func<ISeriesData, UnitConverter>>(valueType =>
                container.Resolve<LogDataSource>().GetProperties()[valueType.ColumnType].GetConverter());

            return container;
        }
    }
}
