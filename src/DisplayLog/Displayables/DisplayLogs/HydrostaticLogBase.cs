/*
 * Wraps a pressure log of type FFDHpt with hydrostatic extras and mirrors them in a stacked graph.
 * HydrostaticLog gets atmospheric pressure and RSP text from an atmospheric data file. During
 * InitLog it also loads a dissipation log from a repository and builds its hydrostatic data
 * through an injected factory. HydrostaticLogGraph is bound to such a log by InitHydrostaticLog,
 * then forwards the same members to it, wraps the dissipation log in a child graph and registers
 * with a chart store. A change in atmospheric pressure travels from the data file to the log and
 * then to the graph, and each hop raises its own event with itself as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;
using Fennoro.Log.Data.CustomDataSets;
using Fennoro.Log.Graph;
using Unity;

namespace DisplayLog.Displayables.DisplayLogs
{
    /// <summary>
    /// DissipationLog and HydrostaticData stay null until InitLog has run, while AtmosphericPsi,
    /// RspText and ReadRspFile go straight to the data file and work from construction on.
    /// </summary>
    internal class HydrostaticLog : PressureLogBase, IHydrostaticSource, IHydrostaticLog, DataModel.ILogDataSource, DataModel.ILog
    {
        private readonly IPsiTableRepository _psiTableRepository;
        private readonly IAtmosphericDataFile _atmosphericDataFile;
        /// <summary>
        /// Called once per InitLog with this log as its source, and its result replaces
        /// _hydrostaticData.
        /// </summary>
        private readonly Func<IHydrostaticSource, IHydrostaticData> _hydrostaticDataFactory;
        private IHydrostaticData _hydrostaticData;
        private IDissipationLog _dissipationLog;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HydrostaticLog(
            Func<DataModel.ILogDataSource, DataModel.ILogDataTable> dataTableFactory,
            Func<IHydrostaticSource, IHydrostaticData> hydrostaticDataFactory,
            ITdPressureStore tdPressureStore,
            IPsiTableRepository psiTableRepository,
            IAtmosphericDataFile atmosphericDataFile) : base(dataTableFactory, tdPressureStore)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();

            // Only these three arguments are checked here, and the data-table factory and pressure
            // store go on to the base constructor.
            if (psiTableRepository == null || atmosphericDataFile == null || hydrostaticDataFactory == null)
            {
                throw new System.ArgumentNullException();
            }

            _psiTableRepository = psiTableRepository;
            _atmosphericDataFile = atmosphericDataFile;
            // Subscribed in the constructor, so pressure changes raised by the file before InitLog
            // already reach this log's subscribers.
            _atmosphericDataFile.AtmosphericPsiChanged += AtmosphericDataFile_AtmosphericPsiChanged;
            _hydrostaticDataFactory = hydrostaticDataFactory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitLog(
            string filePath,
            DataModel.LogTableDefinition logTable,
            string measurementUnit,
            string dataUnit,
            string dataSource)
        {
            // The log type is checked before any base or file call, so a wrong type throws and
            // leaves the instance unchanged.
            if (logTable.LogType != LogType.FFDHpt)
            {
                throw new System.ArgumentException();
            }

            base.InitLog(filePath, logTable, measurementUnit, dataUnit, dataSource);
            _atmosphericDataFile.Initialize(filePath, measurementUnit, UnitSettings.GetCurrentUnit());
            // Passes this log as parent of the loaded dissipation log, and calling InitLog again
            // replaces both the dissipation log and the hydrostatic data.
            _dissipationLog = _psiTableRepository.LoadDissipationLog(filePath, this, UnitSettings.GetCurrentUnit());
            // Runs last, so if the factory reads DissipationLog or AtmosphericPsi from this log,
            // both are already set up.
            _hydrostaticData = _hydrostaticDataFactory.Invoke(this);
        }

        public IDissipationLog DissipationLog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dissipationLog;
            }
        }

        public IHydrostaticData HydrostaticData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _hydrostaticData;
            }
        }

        public float AtmosphericPsi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _atmosphericDataFile.AtmosphericPsi;
            }
        }

        /// <summary>
        /// Backing delegate for AtmosphericPsiChanged, null while nobody is subscribed.
        /// </summary>
        private event EventHandler _atmosphericPsiChanged;

        public event EventHandler AtmosphericPsiChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free add: it combines the handler into a snapshot and stores the result
                // only if the field still holds that snapshot, and otherwise retries with the
                // value another thread wrote. If A and B are added at once, one CompareExchange
                // fails and that loop rereads a list already holding the other handler, so neither
                // is lost.
                EventHandler expected;
                EventHandler current = this._atmosphericPsiChanged;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._atmosphericPsiChanged, updated, expected);
                }
                while (current != expected);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry loop as add, and Delegate.Remove yields null once the last handler is
                // gone, so the field returns to its empty state.
                EventHandler expected;
                EventHandler current = this._atmosphericPsiChanged;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._atmosphericPsiChanged, updated, expected);
                }
                while (current != expected);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnAtmosphericPsiChanged()
        {
            // Does nothing without subscribers, and handlers see this log rather than the data
            // file as sender.
            if (this._atmosphericPsiChanged != null)
            {
                this._atmosphericPsiChanged(this, EventArgs.Empty);
            }
        }

        public string RspText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _atmosphericDataFile.RspText;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadRspFile(string filePath)
        {
            return _atmosphericDataFile.ReadRspFile(filePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AtmosphericDataFile_AtmosphericPsiChanged(object sender, EventArgs e)
        {
            // Re-raises the file's event under this log, which lets HydrostaticLogGraph listen to
            // the log alone.
            OnAtmosphericPsiChanged();
        }
    }

    /// <summary>
    /// Becomes usable only after InitBaseLog or InitHydrostaticLog binds an IHydrostaticLog. After
    /// that it answers the hydrostatic members by forwarding to that log.
    /// </summary>
    public class HydrostaticLogGraph : LogStackedGraphBase,
        DataModel.ILog,
        DataModel.ILogDataSource,
        IStaticPressureOverlayGraph,
        IManualSwlDataGraph,
        IParentLogGraph,
        ILogStackedGraph,
        INotifyPropertyChanged,
        IHydrostaticSource,
        IDisposable,
        GraphModel.IGraphContent,
        GraphModel.IGraphView
    {
        /// <summary>
        /// Null until InitHydrostaticLog, and HydrostaticData, AtmosphericPsi, RspText and
        /// ReadRspFile all dereference it, so they throw NullReferenceException if used earlier.
        /// </summary>
        private IHydrostaticLog _hydrostaticLog;
        private readonly Func<IDissipationLog, IParentLogGraph, DissipationLogGraph> _dissipationLogFactory;
        private readonly IHydrostaticChartStore _chartStore;
        /// <summary>
        /// Stays null when the bound log has no dissipation log.
        /// </summary>
        private DissipationLogGraph _dissipationLogGraph;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HydrostaticLogGraph(
            Func<DataModel.ILogDataSource, ILogStackedGraph> logGraphFactory,
            ISingleLogStackedGraphSettings settings,
            DataModel.IGraphData graphData,
            IUnityContainer container,
            IHydrostaticChartStore chartStore,
            Func<IDissipationLog, IParentLogGraph, DissipationLogGraph> dissipationLogFactory)
            : base(logGraphFactory, settings, graphData, container)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();

            // The base-class arguments are not checked here, only the two that this class stores.
            if (dissipationLogFactory == null || chartStore == null)
            {
                throw new System.ArgumentNullException();
            }

            _dissipationLogFactory = dissipationLogFactory;
            _chartStore = chartStore;
        }

        /// <summary>
        /// Sends the base entry point to the hydrostatic initializer, so both calls produce the
        /// same bound state and return this graph.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override LogStackedGraphBase InitBaseLog(DataModel.ILog log)
        {
            // Any ILog that is not an IHydrostaticLog throws InvalidCastException here.
            return InitHydrostaticLog((IHydrostaticLog)log);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HydrostaticLogGraph InitHydrostaticLog(IHydrostaticLog log)
        {
            // Base initialization runs first, so the base graph is ready before the chart store or
            // the child graph see this instance.
            base.InitBaseLog(log);
            _hydrostaticLog = log;

            if (_hydrostaticLog.DissipationLog != null)
            {
                // Passes this graph as parent, so the child dissipation graph can reach back to
                // it.
                _dissipationLogGraph = this._dissipationLogFactory(_hydrostaticLog.DissipationLog, this);
            }

            // Registration comes after the dissipation graph exists, so the store sees it filled
            // in when the log has one.
            _chartStore.RegisterGraph(this);
            // From here on, pressure changes from the bound log are re-raised by this graph.
            _hydrostaticLog.AtmosphericPsiChanged += HydrostaticLog_AtmosphericPsiChanged;
            return this;
        }

        public DissipationLogGraph DissipationLogGraph
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dissipationLogGraph;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateStaticPressureNodesOverlay(
            StaticPressure.StaticPressureInput calcInput,
            DataModel.ISeriesData depthSeriesData,
            DataModel.ISeriesData psiSeriesData,
            StaticPressure.StaticPressureResult calcResult)
        {
            // Pure pass-through to the chart store this graph registered with during
            // initialization.
            _chartStore.UpdateStaticPressureNodesOverlay(calcInput, depthSeriesData, psiSeriesData, calcResult);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadManualSwlData(bool ask, bool remove)
        {
            // If AdditionalData is null or the loader returns null, the existing manual points are
            // left unchanged.
            IList<ManualSwlData> dataSet = AdditionalData?.LoadManualSwlDataSet(ask, remove);

            if (dataSet != null)
            {
                // A non-null result replaces the points outright, so an empty list clears every
                // manual point.
                HydrostaticData.GetManualSwlPoints().Clear();

                foreach (ManualSwlData manual in dataSet)
                {
                    // Each loaded depth and value becomes a new SwlPoint with the third argument
                    // set to true, and this needs HydrostaticData, so the log must already be
                    // bound.
                    HydrostaticData.GetManualSwlPoints()
                        .Add(new SwlPoint(manual.Depth, manual.Value, true));
                }
            }
        }

        public IDissipationLog DissipationLog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the child graph through the IDissipationLog interface, not the log's own
                // dissipation log, and gives null before binding or when the log had none.
                return _dissipationLogGraph;
            }
        }

        public IHydrostaticData HydrostaticData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _hydrostaticLog.HydrostaticData;
            }
        }

        public float AtmosphericPsi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _hydrostaticLog.AtmosphericPsi;
            }
        }

        /// <summary>
        /// Separate from the log's event, so subscribers here receive this graph as sender.
        /// </summary>
        private event EventHandler _atmosphericPsiChanged;

        public event EventHandler AtmosphericPsiChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Same compare-and-swap retry as in HydrostaticLog: it publishes the combined list
                // only if no other thread changed the field in between.
                EventHandler expected;
                EventHandler current = this._atmosphericPsiChanged;
                do
                {
                    expected = current;
                    EventHandler updated = (EventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this._atmosphericPsiChanged, updated, expected);
                }
                while (current != expected);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler expected;
                EventHandler current = this._atmosphericPsiChanged;
                do
                {
                    expected = current;
                    // Removing the last handler leaves the field null, which
                    // OnAtmosphericPsiChanged treats as no subscribers.
                    EventHandler updated = (EventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this._atmosphericPsiChanged, updated, expected);
                }
                while (current != expected);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnAtmosphericPsiChanged()
        {
            if (this._atmosphericPsiChanged != null)
            {
                // Sender is this graph, so subscribers at graph level never see the log or the
                // data file as sender.
                this._atmosphericPsiChanged(this, EventArgs.Empty);
            }
        }

        public string RspText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read from the data file behind the bound log, with no copy kept in this graph.
                return _hydrostaticLog.RspText;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadRspFile(string filePath)
        {
            return _hydrostaticLog.ReadRspFile(filePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HydrostaticLog_AtmosphericPsiChanged(object sender, EventArgs e)
        {
            // Final hop of the chain from data file to log to graph.
            OnAtmosphericPsiChanged();
        }
    }
}
