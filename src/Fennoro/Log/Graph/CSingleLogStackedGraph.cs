/*
 * Binds a stacked log graph to a single CLog: the inherited InitBaseLog entry point casts its
 * element and routes through InitLog, which runs base setup before storing the log.
 */
using System;
using System.ComponentModel;

using Unity;
using Fennoro.Graph;
using Fennoro.Log.Model;
using ILogGraphHost = DataModel.ILogDataSource;
using IGraphContext = DataModel.IGraphData;

namespace Fennoro.Log.Graph
{
    internal class CSingleLogStackedGraph : CLogStackedGraphBase, ILogElement, ILogGraphHost, IGraphViewPort, IHasElementGenerator, ILogStackedGraph, IDisposable, INotifyPropertyChanged, INameableGraph, IGraphPart
    {
        /// <summary>
        /// Assigned only by InitLog, after the base initialization has run.
        /// </summary>
        private CLog m_baseLog;

        public CSingleLogStackedGraph(Func<ILogGraphHost, ILogStackedGraph> logGraphFactory, ISingleLogStackedGraphSettings settings, IGraphContext context, IUnityContainer container)
            : base(logGraphFactory, settings, context, container)
        {
        }

        public override CLogStackedGraphBase InitBaseLog(ILogElement baseLog)
        {
            // An element that is not a CLog makes this cast throw InvalidCastException.
            return InitLog((CLog)baseLog);
        }

        public CSingleLogStackedGraph InitLog(CLog baseLog)
        {
            // Calling the base explicitly matters, because an unqualified InitBaseLog call would
            // reach this class's override and recurse endlessly.
            base.InitBaseLog(baseLog);
            this.m_baseLog = baseLog;
            return this;
        }
    }
}
