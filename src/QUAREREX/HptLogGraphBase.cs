/*
 * Base for stacked graphs of HPT-type logs. InitBaseLog(ILog) casts to IHptLog, so any other log
 * throws InvalidCastException. It then forwards to a virtual overload that runs the shared setup
 * and returns this, so calls can chain.
 */
using System;
using DataModel;
using Fennoro.Log.Graph;
using Unity;

namespace QUAREREX
{
    /// <summary>
    /// The stacked graph of a MIP/HPT or OIP/HPT log.
    /// </summary>
    public abstract class HptLogGraphBase : LogStackedGraphBase, IHptLog, ILogDataSource
    {
        protected HptLogGraphBase(Func<ILogDataSource, ILogStackedGraph> logGraphFactory, ISingleLogStackedGraphSettings settings,
            IGraphData graphContext, IUnityContainer container)
            : base(logGraphFactory, settings, graphContext, container)
        {
        }

        public override LogStackedGraphBase InitBaseLog(ILog log)
        {
            return InitBaseLog((IHptLog)log);
        }

        public virtual HptLogGraphBase InitBaseLog(IHptLog log)
        {
            base.InitBaseLog(log);
            return this;
        }
    }
}
