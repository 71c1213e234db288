/*
 * Graph-side counterpart of a log that implements IMipHptLog. It wraps the log, builds graph
 * objects for the log's pre- and post-response tests and its dissipation log, and exposes the
 * log's detector, hydrostatic, atmospheric-pressure and RSP data by delegation. The constructor
 * only stores the factories and the static pressure overlay store, so InitBaseLog or InitMipHptLog
 * must run before any member that reads _log. Initialization also loads manual SWL points into the
 * log's hydrostatic data, registers the graph with the overlay store and relays the log's
 * AtmosphericPsiChanged event as this graph's own.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Fennoro.Log.Graph;
using Unity;
using DataModel;
using Fennoro.Log.Data;

namespace QUAREREX
{
    public class MipHptLogGraph : HptLogGraphBase, IHptLog, ILogDataSource, ILogStackedGraph, KEBPOOAIBFGMNDDHDOPCFIGBINOEBBPBFKLO, EBJBEKEHDHNJACMBKHILCCDKHLNFECGHAOHB, IStaticPressureOverlayGraph, GraphModel.IGraphContent, IMipHptSource, IParentLogGraph, IHydrostaticSource, GraphModel.IGraphView, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// _log is null until InitMipHptLog runs, so Detectors, HydrostaticData, AtmosphericPsi,
        /// RspText and ReadRspFile throw NullReferenceException before then.
        /// </summary>
        private IMipHptLog _log;
        private readonly Func<ResponseTest, ResponseTestGraph> _responseGraphFactory;
        /// <summary>
        /// Each graph field stays null when the log has no matching response test or dissipation
        /// log.
        /// </summary>
        private ResponseTestGraph _preResponseGraph;
        private ResponseTestGraph _postResponseGraph;
        private readonly Func<IDissipationLog, IParentLogGraph, DissipationLogGraph> _dissipationLogFactory;
        private readonly IHydrostaticChartStore _staticPressureOverlay;
        private DissipationLogGraph _dissipationLogGraph;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MipHptLogGraph(Func<ILogDataSource, ILogStackedGraph> logGraphFactory,
                              ISingleLogStackedGraphSettings settings,
                              IGraphData graphContext,
                              IUnityContainer container,
                              Func<ResponseTest, ResponseTestGraph> responseGraphFactory,
                              IHydrostaticChartStore staticPressureOverlay,
                              Func<IDissipationLog, IParentLogGraph, DissipationLogGraph> dissipationLogFactory) : base(logGraphFactory, settings, graphContext, container) {
            // The other four arguments go to the base constructor and are not checked here; a null
            // among these three throws an ArgumentNullException with no parameter name.
            if (responseGraphFactory == null ||
                dissipationLogFactory == null ||
                staticPressureOverlay == null) {
                throw new ArgumentNullException();
            }

            _responseGraphFactory = responseGraphFactory;
            _dissipationLogFactory = dissipationLogFactory;
            _staticPressureOverlay = staticPressureOverlay;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override HptLogGraphBase InitBaseLog(IHptLog log) {
            // The explicit cast throws InvalidCastException when the log does not implement
            // IMipHptLog.
            return InitMipHptLog((IMipHptLog)log);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MipHptLogGraph InitMipHptLog(IMipHptLog log) {
            // base.InitBaseLog runs before _log is assigned, and everything below reads _log,
            // including LoadManualSwlData, which reaches the hydrostatic data through it.
            base.InitBaseLog(log);
            _log = log;

            // A null response test leaves its graph null instead of calling the factory with null.
            if (_log.PreResponse != null) {
                _preResponseGraph = _responseGraphFactory(_log.PreResponse);
            }

            if (_log.PostResponse != null) {
                _postResponseGraph = _responseGraphFactory(_log.PostResponse);
            }

            if (_log.DissipationLog != null) {
                // The dissipation graph is built with this graph passed as its parent.
                _dissipationLogGraph = _dissipationLogFactory(_log.DissipationLog, this);
            }

            // During initialization, ask is passed as true and remove as false to the manual SWL
            // dataset loader.
            LoadManualSwlData(true, false);
            // Registration with the overlay store and the event subscription come last, after the
            // child graphs and SWL points exist.
            _staticPressureOverlay.RegisterGraph(this);
            _log.AtmosphericPsiChanged += OnLogAtmosphericPsiChanged;
            return this;
        }

        public ResponseTestGraph PreResponseGraph {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _preResponseGraph;
            }
        }

        public ResponseTestGraph PostResponseGraph {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _postResponseGraph;
            }
        }

        public DetectorList Detectors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _log.Detectors;
            }
        }

        /// <summary>
        /// Returns the graph wrapper rather than the log's own ResponseTest, so callers using
        /// IMipHptSource receive the graph object, or null when none was built.
        /// </summary>
        public ResponseTest PreResponse {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _preResponseGraph;
            }
        }

        public ResponseTest PostResponse {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _postResponseGraph;
            }
        }

        public DissipationLogGraph DissipationLogGraph {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _dissipationLogGraph;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateStaticPressureNodesOverlay(StaticPressure.StaticPressureInput overlay, ISeriesData firstValueType, ISeriesData secondValueType, StaticPressure.StaticPressureResult options) {
            _staticPressureOverlay.UpdateStaticPressureNodesOverlay(overlay, firstValueType, secondValueType, options);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadManualSwlData(bool ask, bool remove) {
            // AdditionalData comes from the base class; when it is null or the loader returns
            // null, the existing manual SWL points are left unchanged.
            var dataSet = AdditionalData?.LoadManualSwlDataSet(ask, remove);
            if (dataSet != null) {
                // Otherwise the list is replaced wholesale: it is cleared, then refilled with one
                // SwlPoint per loaded point, keeping its depth and value and passing true as the
                // third argument.
                HydrostaticData.GetManualSwlPoints().Clear();

                foreach (var point in dataSet) {
                    HydrostaticData.GetManualSwlPoints().Add(new SwlPoint(point.Depth, point.Value, true));
                }
            }
        }

        /// <summary>
        /// Like PreResponse, this returns the dissipation graph rather than the log's dissipation
        /// log, so it is null when the log had none.
        /// </summary>
        public IDissipationLog DissipationLog {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _dissipationLogGraph;
            }
        }

        public IHydrostaticData HydrostaticData {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _log.HydrostaticData;
            }
        }

        public float AtmosphericPsi {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _log.AtmosphericPsi;
            }
        }

        /// <summary>
        /// Raised with this graph as sender each time the wrapped log raises its own
        /// AtmosphericPsiChanged.
        /// </summary>
        public event EventHandler AtmosphericPsiChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnAtmosphericPsiChanged() {
            if (AtmosphericPsiChanged != null) {
                AtmosphericPsiChanged(this, EventArgs.Empty);
            }
        }

        public string RspText {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _log.RspText;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadRspFile(string path) {
            return _log.ReadRspFile(path);
        }

        /// <summary>
        /// Attached in InitMipHptLog; it re-raises the event so that listeners on the graph see the
        /// graph as the sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLogAtmosphericPsiChanged(object sender, EventArgs e) {
            OnAtmosphericPsiChanged();
        }
    }
}
