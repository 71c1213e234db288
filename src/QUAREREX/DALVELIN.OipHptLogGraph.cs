/*
 * Shows an OIP/HPT log as a stacked graph and passes most requests through to that log: image
 * selection by depth, name or arrow key, the RSP text, atmospheric pressure and hydrostatic data.
 * InitOipHptLog, reached directly or through InitBaseLog, binds the log. It also builds a
 * dissipation graph when the log has one, loads manual SWL points, registers with the
 * static-pressure overlay store and relays the log's atmospheric-pressure changes. Members that
 * read the log need that call first. The log is disposed with the graph.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using DataModel;
using Fennoro.Log.Data;
using Fennoro.Log.Graph;
namespace QUAREREX
{
    public class OipHptLogGraph : HptLogGraphBase, IHptLog, ILogDataSource, Fennoro.Log.Graph.ILogStackedGraph, JBJILPFIBENFDEFOPEEACPNAIHOEIDPDOKGF, JGOCAKBFJDHIDCADKHBCONJLDEOCPKEIGHDB, IStaticPressureOverlayGraph, System.ComponentModel.INotifyPropertyChanged, IParentLogGraph, IHydrostaticSource, GraphModel.IGraphContent, GraphModel.IGraphView, System.IDisposable
    {
        /// <summary>
        /// The base gets the stacked-graph factory, settings, graph service and container; this
        /// class keeps only the dissipation-graph factory and the overlay store, both used later by
        /// InitOipHptLog.
        /// </summary>
        public OipHptLogGraph(Func<ILogDataSource, Fennoro.Log.Graph.ILogStackedGraph> logGraphFactory, Fennoro.Log.Graph.ISingleLogStackedGraphSettings settings, IGraphData graphService, Unity.IUnityContainer container, IHydrostaticChartStore staticPressureOverlay, Func<IDissipationLog, IParentLogGraph, DissipationLogGraph> dissipationLogFactory) : base(logGraphFactory, settings, graphService, container)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            createDissipationLogGraph = dissipationLogFactory;
            this.staticPressureOverlay = staticPressureOverlay;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetImageToDepth(float depth)
        {
            // Like every member here that forwards to the log, this needs InitOipHptLog to have
            // run; until then oipLog is null and the call throws NullReferenceException.
            oipLog.SelectImageByDepth(depth);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetImage(string name)
        {
            oipLog.SelectImageByName(name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGraphChanged(object sender, EventArgs e)
        {
            base.OnGraphChanged(sender, e);
            // Runs after the base has handled the change, then gives the graph the still-image
            // depths and the log's native-to-display converter, so the alternate axis is rebuilt
            // on every graph change.
            Graph.ShowOipAltAxisDisplay(oipLog.StillArray, oipLog.GetValueFromNative);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override HptLogGraphBase InitBaseLog(IHptLog log)
        {
            // The cast throws InvalidCastException for a log that isn't an IOipHptLog; on success
            // the result is this graph, returned by InitOipHptLog.
            return InitOipHptLog((IOipHptLog)log);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ArrowPressed(System.Windows.Forms.Keys key)
        {
            oipLog.TriggerArrowPressed(key);
            base.ArrowPressed(key);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ArrowReleased(Keys key)
        {
            oipLog.TriggerArrowReleased(key);
            base.ArrowReleased(key);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OipHptLogGraph InitOipHptLog(IOipHptLog log)
        {
            // Calls the base implementation directly; calling InitBaseLog here would reach the
            // override above and loop back into this method without end.
            base.InitBaseLog(log);
            oipLog = log;
            if (oipLog.DissipationLog != null)
            {
                dissipationLogGraph = createDissipationLogGraph(oipLog.DissipationLog, this);
            }
            // Runs after oipLog is set because HydrostaticData, where the points go, reads from
            // the log; ask is set and remove cleared.
            LoadManualSwlData(true, false);
            staticPressureOverlay.RegisterGraph(this);
            // Relays the log's atmospheric-pressure changes through OnAtmosphericPsiChanged, with
            // this graph as sender.
            oipLog.AtmosphericPsiChanged += OnOipLogAtmosphericPsiChanged;
            return this;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadManualSwlData(bool ask, bool remove)
        {
            ICollection<Fennoro.Log.Data.CustomDataSets.ManualSwlData> manualData = AdditionalData?.LoadManualSwlDataSet(ask, remove);
            // Nothing changes when AdditionalData is null or returns no set; otherwise the stored
            // points are cleared and replaced by one SwlPoint per loaded item, with its depth and
            // value and true.
            if (manualData != null)
            {
                HydrostaticData.GetManualSwlPoints().Clear();
                foreach (Fennoro.Log.Data.CustomDataSets.ManualSwlData item in manualData)
                {
                    HydrostaticData.GetManualSwlPoints().Add(new SwlPoint(item.Depth, item.Value, true));
                }
            }
        }
        public DissipationLogGraph DissipationLogGraph
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dissipationLogGraph;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateStaticPressureNodesOverlay(StaticPressure.StaticPressureInput overlay, ISeriesData start, ISeriesData end, StaticPressure.StaticPressureResult options)
        {
            staticPressureOverlay.UpdateStaticPressureNodesOverlay(overlay, start, end, options);
        }
        /// <summary>
        /// Gives the dissipation graph itself as the IDissipationLog, not the log's own dissipation
        /// log; null when none was built.
        /// </summary>
        public IDissipationLog DissipationLog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return dissipationLogGraph; }
        }
        public IHydrostaticData HydrostaticData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return oipLog.HydrostaticData; }
        }
        public float AtmosphericPsi
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return oipLog.AtmosphericPsi; }
        }
        public event EventHandler AtmosphericPsiChanged;
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnAtmosphericPsiChanged()
        {
            AtmosphericPsiChanged?.Invoke(this, EventArgs.Empty);
        }
        public string RspText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return oipLog.RspText; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadRspFile(string path)
        {
            return oipLog.ReadRspFile(path);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The graph owns the log and disposes it, if one was ever initialized, before the
            // base.
            oipLog?.Dispose();
            base.Dispose(disposing);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOipLogAtmosphericPsiChanged(object sender, EventArgs e)
        {
            OnAtmosphericPsiChanged();
        }
        /// <summary>
        /// Set by InitOipHptLog and disposed by Dispose; null before initialization.
        /// </summary>
        private IOipHptLog oipLog;
        private readonly Func<IDissipationLog, IParentLogGraph, DissipationLogGraph> createDissipationLogGraph;
        private readonly IHydrostaticChartStore staticPressureOverlay;
        private DissipationLogGraph dissipationLogGraph;
    }
}
