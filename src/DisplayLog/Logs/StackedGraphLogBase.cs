using System;
using DataModel;
using Fennoro.Log.Data;
using Fennoro.Log.Graph;
using Unity;

namespace DisplayLog.Logs
{
    /// <summary>
    /// The stacked graph of a log.
    /// </summary>
    public abstract class StackedGraphLogBase : LogStackedGraphBase
    {
        protected StackedGraphLogBase(Func<LogModel.IGraphLog, ILogStackedGraph> logGraphFactory, ISingleLogStackedGraphSettings settings, LogModel.ILogService logService, IUnityContainer container)
            : base(source => logGraphFactory((LogModel.IGraphLog)source), settings, logService, container)
        {
        }

        public override LogStackedGraphBase InitBaseLog(ILog log)
        {
            return InitBaseLog((LogModel.IBaseLog)log);
        }

        public virtual StackedGraphLogBase InitBaseLog(LogModel.IBaseLog baseLog)
        {
            base.InitBaseLog(baseLog);
            return this;
        }
    }

    /// <summary>
    /// A single log shown in a stacked graph of its own.
    /// </summary>
    public class SingleBaseLog : LogBase, LogModel.IBaseLog
    {
        public SingleBaseLog(Func<ILogDataSource, ILogDataTable> dataTableFactory) : base(dataTableFactory)
        {
        }
    }

    /// <summary>
    /// A log the user can select.
    /// </summary>
    public interface ISelectableLog
    {
    }

    /// <summary>
    /// A log that can be printed.
    /// </summary>
    public interface IPrintableLog
    {
    }
}
