using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Fennoro.Log.Graph;
using BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN;
using Unity;
using DEFLDJCNNICBGNPGEMNBCLDHKCAOHHABIMMO;
using FMICGICOLAFPAMCDPOPFLLFJKMJFPKGFJOGH = Fennoro.Log.Data.IHydrostaticSource;
using IFKHHIDMOOEKCNAKDNCHJKDLLALNKIOCIEGF = Fennoro.Log.Data.IHydrostaticData;
using NOJKHHJJIMMINMCEJEOGJKEECCHKJLHKLFCK = Fennoro.Log.Data.IDissipationLog;
using NGEEEOELIKHDOOKAOJEPBOAIKMNDHMHEEBAB = Fennoro.Log.Data.SwlPoint;
using ADDDMKNCHILMFMNPANHHMIIDJIENBPMMNBAC = Fennoro.Log.Graph.IParentLogGraph;
using DCJEPLLHGDADIMALBGOIBKCDNEAILDOIEBAC = Fennoro.Log.Graph.DissipationLogGraph;
using MIOEDDNCLKGPLFJPJFALNLOPNLGCNCADPFFE = Fennoro.Log.Graph.IHydrostaticChartStore;
using FNNMAMODALCKJKLGBMODDBONHNPFEAGBILBH = Fennoro.Log.Graph.IStaticPressureOverlayGraph;

namespace QUAREREX
{
    /// <summary>
    /// Stacked graph for a MipHpt log. It adds response graphs, a dissipation graph and the
    /// static-pressure overlay, and fills hydrostatic data from manual SWL readings.
    /// </summary>
    public class MipHptLogGraph : EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP, NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG, KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG, ILogStackedGraph, KEBPOOAIBFGMNDDHDOPCFIGBINOEBBPBFKLO, EBJBEKEHDHNJACMBKHILCCDKHLNFECGHAOHB, FNNMAMODALCKJKLGBMODDBONHNPFEAGBILBH, GJFDKBNDPPNGOMDDFONBOGCMOABNFLFMKEBN.LDCDDKAFEBIAKDNPAPPAHNCCMAFPLKEMHJCB, GOKMDBKMALEBKHGMNEELKBEKDMGDFBFHOCGD, ADDDMKNCHILMFMNPANHHMIIDJIENBPMMNBAC, FMICGICOLAFPAMCDPOPFLLFJKMJFPKGFJOGH, GJFDKBNDPPNGOMDDFONBOGCMOABNFLFMKEBN.JHIKJFCCALHDPFPPBCKNDGJNGGLLBIOGKHLP, IDisposable, INotifyPropertyChanged
    {
        private PCMHAODOJFGFDJOIKFPOMJFPAFCAGEGPGNFF _log;
        private readonly Func<OINBHJACAIDCNAKOPEHPEKBMPABAOEOBOAON, LONBCGKCPFLMPNFDCJOKDJLPOCEBPDAFNLGJ> _responseGraphFactory;
        private LONBCGKCPFLMPNFDCJOKDJLPOCEBPDAFNLGJ _preResponseGraph;
        private LONBCGKCPFLMPNFDCJOKDJLPOCEBPDAFNLGJ _postResponseGraph;
        private readonly Func<NOJKHHJJIMMINMCEJEOGJKEECCHKJLHKLFCK, ADDDMKNCHILMFMNPANHHMIIDJIENBPMMNBAC, DCJEPLLHGDADIMALBGOIBKCDNEAILDOIEBAC> _dissipationLogFactory;
        private readonly MIOEDDNCLKGPLFJPJFALNLOPNLGCNCADPFFE _staticPressureOverlay;
        private DCJEPLLHGDADIMALBGOIBKCDNEAILDOIEBAC _dissipationLogGraph;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MipHptLogGraph(Func<KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG, ILogStackedGraph> logGraphFactory,
                              ISingleLogStackedGraphSettings settings,
                              DCFBNEJIFNONJBPMJDMMBBHIMNJJJAOCBHLE graphContext,
                              IUnityContainer container,
                              Func<OINBHJACAIDCNAKOPEHPEKBMPABAOEOBOAON, LONBCGKCPFLMPNFDCJOKDJLPOCEBPDAFNLGJ> responseGraphFactory,
                              MIOEDDNCLKGPLFJPJFALNLOPNLGCNCADPFFE staticPressureOverlay,
                              Func<NOJKHHJJIMMINMCEJEOGJKEECCHKJLHKLFCK, ADDDMKNCHILMFMNPANHHMIIDJIENBPMMNBAC, DCJEPLLHGDADIMALBGOIBKCDNEAILDOIEBAC> dissipationLogFactory) : base(logGraphFactory, settings, graphContext, container) {
            // The base arguments are handed on unchecked. Only the three dependencies owned here
            // are null-checked.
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
        public override EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP InitBaseLog(NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG log) {
            // The explicit cast throws InvalidCastException when the log does not implement
            // PCMHAODOJFGFDJOIKFPOMJFPAFCAGEGPGNFF.
            return InitMipHptLog((PCMHAODOJFGFDJOIKFPOMJFPAFCAGEGPGNFF)log);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MipHptLogGraph InitMipHptLog(PCMHAODOJFGFDJOIKFPOMJFPAFCAGEGPGNFF log) {
            // Base setup runs before any sub-graph is built. _log must be set before
            // LoadManualSwlData, because HydrostaticData reads through it.
            base.InitBaseLog(log);
            _log = log;

            // A sub-graph is created only when the log has the matching data. Otherwise its
            // property stays null.
            if (_log.PreResponse != null) {
                _preResponseGraph = _responseGraphFactory(_log.PreResponse);
            }

            if (_log.PostResponse != null) {
                _postResponseGraph = _responseGraphFactory(_log.PostResponse);
            }

            if (_log.DissipationLog != null) {
                _dissipationLogGraph = _dissipationLogFactory(_log.DissipationLog, this);
            }

            // The overlay is attached after the manual readings are in HydrostaticData.
            LoadManualSwlData(true, false);
            _staticPressureOverlay.ILAMLJFDHFKLPMJBCCNDKLIFKDOEGCLDGMBD(this);
            // This is subscribed last, so relayed pressure changes only reach a fully built graph.
            _log.AtmosphericPsiChanged += OnLogAtmosphericPsiChanged;
            return this;
        }

        public LONBCGKCPFLMPNFDCJOKDJLPOCEBPDAFNLGJ PreResponseGraph {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _preResponseGraph;
            }
        }

        public LONBCGKCPFLMPNFDCJOKDJLPOCEBPDAFNLGJ PostResponseGraph {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _postResponseGraph;
            }
        }

        public JLKNMIFPCAEOHBJDGEEMIECPMLFKPFKNPGLC Detectors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _log.Detectors;
            }
        }

        /// <summary>
        /// Returns the response graph, not _log.PreResponse. It is null when the log had no
        /// pre-response.
        /// </summary>
        public OINBHJACAIDCNAKOPEHPEKBMPABAOEOBOAON PreResponse {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _preResponseGraph;
            }
        }

        public OINBHJACAIDCNAKOPEHPEKBMPABAOEOBOAON PostResponse {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _postResponseGraph;
            }
        }

        public DCJEPLLHGDADIMALBGOIBKCDNEAILDOIEBAC DissipationLogGraph {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _dissipationLogGraph;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateStaticPressureNodesOverlay(AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG.DFLIGDNFDDPJIJMENDNFHFJEKIPIPGMJIBGA overlay, KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD firstValueType, KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD secondValueType, AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG.KPEJEJBMFFLKPJDPLAEGHCPMDJDNGCJEPNNG options) {
            _staticPressureOverlay.UpdateStaticPressureNodesOverlay(overlay, firstValueType, secondValueType, options);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadManualSwlData(bool useDefaults, bool forceReload) {
            // When AdditionalData or the returned set is null, existing hydrostatic points are
            // left untouched.
            var dataSet = AdditionalData?.LoadManualSwlDataSet(useDefaults, forceReload);
            if (dataSet != null) {
                // The points are cleared first, so a reload replaces them instead of appending. An
                // empty set leaves the list empty.
                HydrostaticData.KLHGFBOEBHEIOJFELDIEDNAOLGBBPGEINGKM().Clear();

                foreach (var point in dataSet) {
                    // Each reading keeps its depth and value, and points are added in dataset
                    // order.
                    HydrostaticData.KLHGFBOEBHEIOJFELDIEDNAOLGBBPGEINGKM().Add(new NGEEEOELIKHDOOKAOJEPBOAIKMNDHMHEEBAB(point.Depth, point.Value, true));
                }
            }
        }

        /// <summary>
        /// Returns the dissipation graph, which is null when the log had no dissipation log.
        /// </summary>
        public NOJKHHJJIMMINMCEJEOGJKEECCHKJLHKLFCK DissipationLog {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _dissipationLogGraph;
            }
        }

        public IFKHHIDMOOEKCNAKDNCHJKDLLALNKIOCIEGF HydrostaticData {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _log.HydrostaticData;
            }
        }

        /// <summary>
        /// Always taken from the log, so it follows changes without caching.
        /// </summary>
        public float AtmosphericPsi {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _log.AtmosphericPsi;
            }
        }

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
        /// Re-raises the event with this graph as sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLogAtmosphericPsiChanged(object sender, EventArgs e) {
            OnAtmosphericPsiChanged();
        }
    }
}
