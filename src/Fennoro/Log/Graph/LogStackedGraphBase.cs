using System;
using System.ComponentModel;
using System.Windows.Forms;
using DataModel;
using Fennoro.Components.Graphing;
using Fennoro.Log.Data;
using Fennoro.Log.Data.CustomDataSets;
using Unity;

namespace Fennoro.Log.Graph
{
    /// <summary>
    /// The stacked graph of one log: it keeps the log, shows it in its graph control and tells
    /// of changes to the graph.
    /// </summary>
    public abstract class LogStackedGraphBase : ILog, ILogDataSource, ILogStackedGraph, INotifyPropertyChanged, IDisposable,
        GraphModel.IGraphContent, GraphModel.IGraphView
    {
        protected LogStackedGraphBase(Func<ILogDataSource, ILogStackedGraph> logGraphFactory, ISingleLogStackedGraphSettings settings, IGraphData graphData, IUnityContainer container)
        {
            LogGraphFactory = logGraphFactory;
            Settings = settings;
            GraphData = graphData;
            Container = container;
            Graph.Resize += OnGraphChanged;
        }

        /// <summary>
        /// Makes the graph of another log, for a graph that shows more than its own.
        /// </summary>
        protected Func<ILogDataSource, ILogStackedGraph> LogGraphFactory { get; }

        protected ISingleLogStackedGraphSettings Settings { get; }

        /// <summary>
        /// What the graphs share.
        /// </summary>
        protected IGraphData GraphData { get; }

        protected IUnityContainer Container { get; }

        public ILog Log { get; private set; }

        public StackedLineGraph Graph { get; } = new StackedLineGraph();

        /// <summary>
        /// The data the user added to the log, null while there is no log.
        /// </summary>
        public AdditionalDataStore AdditionalData
        {
            get { return (Log as LogBase)?.AdditionalData; }
        }

        public string InfText
        {
            get { return (Log as LogBase)?.InfText; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual LogStackedGraphBase InitBaseLog(ILog log)
        {
            Log = log;
            return this;
        }

        /// <summary>
        /// Tells that the graph changed and draws it again.
        /// </summary>
        protected virtual void OnGraphChanged(object sender, EventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Graph)));
            Graph.Invalidate();
        }

        /// <summary>
        /// An arrow key went down over the graph; the graph of a plain log has no use for it.
        /// </summary>
        public virtual void ArrowPressed(Keys key)
        {
        }

        public virtual void ArrowReleased(Keys key)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Graph.Resize -= OnGraphChanged;
                Graph.Dispose();
            }
        }
    }
}
