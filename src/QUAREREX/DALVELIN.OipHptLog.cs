/*
 * An OIP/HPT log: the base HPT log plus atmospheric pressure, dissipation tests and hydrostatic
 * data. The constructor stores its collaborators and listens to the atmospheric data, re-raising
 * its change event as this log's own. InitLog must run before DissipationLog or HydrostaticData is
 * read; until then both are null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using DataModel;
using Fennoro.Log.Data;
namespace QUAREREX
{
    public class OipHptLog : OipHptLogBase,
    EMGDDCODHLNJMODGGGBOBOMDFLKCBIOAGNGN,
    IHptLog, IOipHptLog,
    CHAGFBOCNKAGOANNDFJCPKBKNJHEGHJPCAJF,
    ONJEAIPKBGAIFHDKEAAJNDJLEFGEPDNKFANO.IFGPMMLCNLDKKOLNLEPNHOKDBMGAKJHILPDO,
    IHydrostaticSource,
    ILogDataSource,
    System.IDisposable
    {
        public OipHptLog(Func<ILogDataSource, ILogDataTable> dataTableFactory, Func<IHydrostaticSource, IHydrostaticData> hydrostaticDataFactory, ITdPressureStore logService, IPsiTableRepository dissipationLogLoader, IAtmosphericDataFile atmosphericData, HptLogReader logReader, HptLogWriter logWriter) : base(dataTableFactory, logService, logReader, logWriter)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            this.dissipationLogLoader = dissipationLogLoader;
            this.atmosphericData = atmosphericData;
            // The handler re-raises the change with this log as the sender, so listeners see the
            // log, not the atmospheric data file.
            this.atmosphericData.AtmosphericPsiChanged += OnSourceAtmosphericPsiChanged;
            createHydrostaticData = hydrostaticDataFactory;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitLog(string logFile, HptLogDefinition logInfo, string sourceFolder, string name, string description)
        {
            // Any other log type is rejected before the base log or the other data is initialized.
            if (logInfo.LogType != Fennoro.Log.Data.LogType.OipHpt)
            {
                throw new ArgumentException(DisplayLog.StringTable.Default.Get(53462));
            }
            base.InitLog(logFile, logInfo, sourceFolder, name, description);
            // The unit system in force now is passed here and to the dissipation loader. This
            // class does not pass a later unit change on to them.
            atmosphericData.Initialize(logFile, sourceFolder, UnitSettings.GetCurrentUnit());
            dissipationLog = dissipationLogLoader.LoadDissipationLog(logFile, this, UnitSettings.GetCurrentUnit());
            // This is built last, so the factory receives a log whose base data, atmospheric data
            // and dissipation log are already set.
            hydrostaticData = createHydrostaticData(this);
        }
        public IDissipationLog DissipationLog
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return dissipationLog; }
        }
        public IHydrostaticData HydrostaticData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return hydrostaticData; }
        }
        public float AtmosphericPsi
        {
            // This reads through to the atmospheric data on every get.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return atmosphericData.AtmosphericPsi; }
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
            get { return atmosphericData.RspText; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadRspFile(string path)
        {
            // The call passes straight through to the atmospheric data, which also supplies
            // RspText.
            return atmosphericData.ReadRspFile(path);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSourceAtmosphericPsiChanged(object sender, EventArgs e)
        {
            OnAtmosphericPsiChanged();
        }
        private readonly IPsiTableRepository dissipationLogLoader;
        private readonly IAtmosphericDataFile atmosphericData;
        private readonly Func<IHydrostaticSource, IHydrostaticData> createHydrostaticData;
        /// <summary>
        /// This stays null until InitLog sets it.
        /// </summary>
        private IHydrostaticData hydrostaticData;
        private IDissipationLog dissipationLog;
    }
}
