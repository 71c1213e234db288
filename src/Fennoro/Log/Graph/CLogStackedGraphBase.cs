/*
 * Base for stacked graphs built on a log element. InitBaseLog(ILog) casts its argument to
 * ILogElement, so other logs throw InvalidCastException. It then forwards to a virtual overload
 * that runs the shared setup and returns this, so calls can chain.
 */
using System;
using DataModel;
using Fennoro.Log.Model;
using Unity;

namespace Fennoro.Log.Graph
{
    /// <summary>
    /// The stacked graph of a log element.
    /// </summary>
    public abstract class CLogStackedGraphBase : LogStackedGraphBase
    {
        protected CLogStackedGraphBase(Func<ILogDataSource, ILogStackedGraph> logGraphFactory, ISingleLogStackedGraphSettings settings, IGraphData context, IUnityContainer container)
            : base(logGraphFactory, settings, context, container)
        {
        }

        public override LogStackedGraphBase InitBaseLog(ILog log)
        {
            return InitBaseLog((ILogElement)log);
        }

        public virtual CLogStackedGraphBase InitBaseLog(ILogElement baseLog)
        {
            base.InitBaseLog(baseLog);
            return this;
        }
    }
}
