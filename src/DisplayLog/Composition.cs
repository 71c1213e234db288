using System;
using DataModel;
using Fennoro.Apps.DisplayLog;
using Fennoro.Log.Data;
using Fennoro.Log.Data.Seismic;
using Unity;

namespace DisplayLog
{
    /// <summary>
    /// Builds the container that the program's classes are created from. Unity makes only
    /// parameterless Funcs itself, so the factories with parameters are registered here.
    /// </summary>
    public static class Composition
    {
        public static IUnityContainer Build()
        {
            var container = new UnityContainer();

            // Logs and their data tables.
            container.RegisterInstance<Func<ILogDataSource, ILogDataTable>>(source => new LogDataTable());
            container.RegisterInstance<Func<LogTableDefinition, LogBase>>(definition => container.Resolve<LogBase>());
            container.RegisterInstance<Func<HPTLog>>(() => container.Resolve<HPTLog>());
            container.RegisterSingleton<LogTypeList>();

            // Log merging.
            container.RegisterInstance<Func<FileWriterBase>>(() => new FileWriterBase());

            // Units: one registry of the converters that follow the unit system.
            container.RegisterSingleton<UnitChangeListener>();

            // Seismic logs and their printed report.
            container.RegisterInstance<Func<IReferenceLog, DisplayPrintObject>>(log =>
                new DisplayPrintObject(log, container.Resolve<LogDataSource>(), container.Resolve<UnitChangeListener>()));

            return container;
        }
    }
}
