using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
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
    /// Stacked graph for an OipHpt log; it adds image selection by depth or name, the dissipation
    /// log graph, manual water level data and the static pressure overlay on top of the base graph.
    /// </summary>
    public class DLJNJJAIAMONEMFNDIODPAJOEECEGCBKFFMF : EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP, BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN.NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG, BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN.KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG, Fennoro.Log.Graph.ILogStackedGraph, JBJILPFIBENFDEFOPEEACPNAIHOEIDPDOKGF, JGOCAKBFJDHIDCADKHBCONJLDEOCPKEIGHDB, FNNMAMODALCKJKLGBMODDBONHNPFEAGBILBH, System.ComponentModel.INotifyPropertyChanged, ADDDMKNCHILMFMNPANHHMIIDJIENBPMMNBAC, FMICGICOLAFPAMCDPOPFLLFJKMJFPKGFJOGH, GJFDKBNDPPNGOMDDFONBOGCMOABNFLFMKEBN.LDCDDKAFEBIAKDNPAPPAHNCCMAFPLKEMHJCB, GJFDKBNDPPNGOMDDFONBOGCMOABNFLFMKEBN.JHIKJFCCALHDPFPPBCKNDGJNGGLLBIOGKHLP, System.IDisposable
    {
        public DLJNJJAIAMONEMFNDIODPAJOEECEGCBKFFMF(Func<BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN.KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG, Fennoro.Log.Graph.ILogStackedGraph> logGraphFactory, Fennoro.Log.Graph.ISingleLogStackedGraphSettings settings, BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN.DCFBNEJIFNONJBPMJDMMBBHIMNJJJAOCBHLE graphService, Unity.IUnityContainer container, MIOEDDNCLKGPLFJPJFALNLOPNLGCNCADPFFE staticPressureOverlay, Func<NOJKHHJJIMMINMCEJEOGJKEECCHKJLHKLFCK, ADDDMKNCHILMFMNPANHHMIIDJIENBPMMNBAC, DCJEPLLHGDADIMALBGOIBKCDNEAILDOIEBAC> dissipationLogFactory) : base(logGraphFactory, settings, graphService, container)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            createDissipationLogGraph = dissipationLogFactory;
            this.staticPressureOverlay = staticPressureOverlay;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetImageToDepth(float depth)
        {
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
            // The alternate image axis is redrawn after every base graph change, so the image
            // positions stay in step with the current graph.
            Graph.ShowOipAltAxisDisplay(oipLog.StillArray, oipLog.GetValueFromNative);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP InitBaseLog(BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN.NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG log)
        {
            // The cast throws InvalidCastException for any log that is not the OipHpt log type.
            return NALHPOOIGBALFOFPHAPNCBJINFGCJICFGFMM((ENKNCJMPCFMIAAFDFNFBIIJBJIKLOOIJALDO)log);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ArrowPressed(System.Windows.Forms.Keys key)
        {
            // The log handles the key first, so a new image is selected before the base graph
            // reacts to the same key.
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
        public DLJNJJAIAMONEMFNDIODPAJOEECEGCBKFFMF NALHPOOIGBALFOFPHAPNCBJINFGCJICFGFMM(ENKNCJMPCFMIAAFDFNFBIIJBJIKLOOIJALDO log)
        {
            // Base setup runs before oipLog is assigned; members that read oipLog are not ready
            // until the next line.
            base.InitBaseLog(log);
            oipLog = log;
            // Logs without dissipation tests keep dissipationLogGraph null, and DissipationLog
            // then returns null.
            if (oipLog.DissipationLog != null)
            {
                dissipationLogGraph = createDissipationLogGraph(oipLog.DissipationLog, this);
            }
            // Runs after oipLog is set, because HydrostaticData reads through oipLog.
            LoadManualSwlData(true, false);
            staticPressureOverlay.ILAMLJFDHFKLPMJBCCNDKLIFKDOEGCLDGMBD(this);
            // The handler is added on every call, so initializing the same log twice raises the
            // change event twice.
            oipLog.AtmosphericPsiChanged += OnOipLogAtmosphericPsiChanged;
            return this;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadManualSwlData(bool first, bool second)
        {
            // With no additional data, or a null result, the existing hydrostatic points are kept
            // unchanged rather than cleared.
            ICollection<Fennoro.Log.Data.CustomDataSets.ManualSwlData> manualData = AdditionalData?.LoadManualSwlDataSet(first, second);
            if (manualData != null)
            {
                // The list is cleared only once data is known to exist, so a load that returns an
                // empty collection still empties it.
                HydrostaticData.KLHGFBOEBHEIOJFELDIEDNAOLGBBPGEINGKM().Clear();
                foreach (Fennoro.Log.Data.CustomDataSets.ManualSwlData item in manualData)
                {
                    // Each manual entry becomes a point from its depth and value, with the third
                    // argument always true for manually entered data.
                    HydrostaticData.KLHGFBOEBHEIOJFELDIEDNAOLGBBPGEINGKM().Add(new NGEEEOELIKHDOOKAOJEPBOAIKMNDHMHEEBAB(item.Depth, item.Value, true));
                }
            }
        }
        public DCJEPLLHGDADIMALBGOIBKCDNEAILDOIEBAC DissipationLogGraph
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return dissipationLogGraph;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateStaticPressureNodesOverlay(AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG.DFLIGDNFDDPJIJMENDNFHFJEKIPIPGMJIBGA overlay, BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN.KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD start, BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN.KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD end, AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG.KPEJEJBMFFLKPJDPLAEGHCPMDJDNGCJEPNNG options)
        {
            staticPressureOverlay.UpdateStaticPressureNodesOverlay(overlay, start, end, options);
        }
        /// <summary>
        /// Returns the graph wrapper, not the log's own dissipation log; it is null when no
        /// dissipation log was loaded.
        /// </summary>
        public NOJKHHJJIMMINMCEJEOGJKEECCHKJLHKLFCK DissipationLog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return dissipationLogGraph; }
        }
        public IFKHHIDMOOEKCNAKDNCHJKDLLALNKIOCIEGF HydrostaticData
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
        private ENKNCJMPCFMIAAFDFNFBIIJBJIKLOOIJALDO oipLog;
        private readonly Func<NOJKHHJJIMMINMCEJEOGJKEECCHKJLHKLFCK, ADDDMKNCHILMFMNPANHHMIIDJIENBPMMNBAC, DCJEPLLHGDADIMALBGOIBKCDNEAILDOIEBAC> createDissipationLogGraph;
        private readonly MIOEDDNCLKGPLFJPJFALNLOPNLGCNCADPFFE staticPressureOverlay;
        private DCJEPLLHGDADIMALBGOIBKCDNEAILDOIEBAC dissipationLogGraph;
    }
}
