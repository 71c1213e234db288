/*
 * Log object that extends HptLogBase with detector, response-test, dissipation, hydrostatic and
 * atmospheric-pressure data, all supplied by injected collaborators. The constructor stores those
 * collaborators and subscribes to the RSP reader and the value-type-title events. InitLog must
 * then run to load everything in a fixed order. Until it runs, DissipationLog and HydrostaticData
 * are null. Most members delegate straight to a collaborator, and the two private handlers
 * re-raise collaborator events as this log's own events.
 */
using System;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;
using DataModel;

namespace QUAREREX
{
    public class MipHptLog : HptLogBase, IMipHptSource, IMipHptLog, IHptLog, IHydrostaticSource, ILogDataSource
    {
        private readonly IPsiTableRepository _dissipationLogLoader;
        private readonly IAtmosphericDataFile _rspReader;
        private readonly Func<IHydrostaticSource, IHydrostaticData> _hydrostaticDataFactory;
        /// <summary>
        /// _hydrostaticData and _dissipationLog are assigned only in InitLog, so both stay null
        /// until it runs.
        /// </summary>
        private IHydrostaticData _hydrostaticData;
        private IDissipationLog _dissipationLog;
        private readonly DetectorList _detectors;
        private readonly ValueTypeTitles _valueTypeTitles;
        private readonly ResponseTests _responses;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MipHptLog(Func<ILogDataSource, ILogDataTable> dataTableFactory,
                         Func<IHydrostaticSource, IHydrostaticData> hydrostaticDataFactory,
                         ITdPressureStore logContext,
                         IPsiTableRepository dissipationLogLoader,
                         IAtmosphericDataFile rspReader,
                         DetectorList detectors,
                         ResponseTests responses,
                         ValueTypeTitles valueTypeTitles) : base(dataTableFactory, logContext) {
            // The base constructor has already run with dataTableFactory and logContext, which are
            // not checked here; a null among the other six throws an ArgumentNullException with no
            // parameter name.
            if (dissipationLogLoader == null || rspReader == null || hydrostaticDataFactory == null || detectors == null || responses == null || valueTypeTitles == null) {
                throw new ArgumentNullException();
            }

            _dissipationLogLoader = dissipationLogLoader;
            _rspReader = rspReader;
            // Subscribing in the constructor means the handler is already attached when InitLog
            // later calls _rspReader.Initialize.
            _rspReader.AtmosphericPsiChanged += OnRspAtmosphericPsiChanged;
            _hydrostaticDataFactory = hydrostaticDataFactory;
            _detectors = detectors;
            _responses = responses;
            _valueTypeTitles = valueTypeTitles;
            _valueTypeTitles.ValueTypeTitleChanged += OnValueTypeTitlesChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitLog(string path, HptLogDefinition info, string folder, string name, string description) {
            // Only MipHpt definitions are accepted, and the check runs before base.InitLog, so a
            // wrong type leaves the log entirely uninitialized.
            if (info.LogType != LogType.MipHpt) {
                throw new ArgumentException("Invalid logType.");
            }

            base.InitLog(path, info, folder, name, description);
            // Both loaders get the same path and the unit read from UnitSettings at call time; the
            // dissipation loader also receives this log.
            _rspReader.Initialize(path, folder, UnitSettings.GetCurrentUnit());
            _dissipationLog = _dissipationLogLoader.LoadDissipationLog(path, this, UnitSettings.GetCurrentUnit());
            // The factory receives this instance as its IHydrostaticSource; by this point the RSP
            // reader is initialized and _dissipationLog is assigned.
            _hydrostaticData = _hydrostaticDataFactory(this);
            // Detectors are filled from InfText after base.InitLog, and the value-type titles and
            // response tests are then initialized from that filled list, so these three steps must
            // keep this order.
            _detectors.PopulateFromInf(InfText);
            _valueTypeTitles.Initialize(_detectors, info);
            _responses.Initialize(path, _detectors, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetValueTypeTitle(ISeriesData valueType) {
            return _valueTypeTitles.GetValueTypeTitle(valueType);
        }

        public DetectorList Detectors {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _detectors;
            }
        }

        public ResponseTest PreResponse {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _responses.PreResponse;
            }
        }

        public ResponseTest PostResponse {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _responses.PostResponse;
            }
        }

        public IDissipationLog DissipationLog {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _dissipationLog;
            }
        }

        public IHydrostaticData HydrostaticData {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _hydrostaticData;
            }
        }

        public float AtmosphericPsi {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _rspReader.AtmosphericPsi;
            }
        }

        /// <summary>
        /// Raised with this log as sender whenever the RSP reader reports a change.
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
                return _rspReader.RspText;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadRspFile(string path) {
            return _rspReader.ReadRspFile(path);
        }

        /// <summary>
        /// Re-raises the reader's event so that subscribers see this log, not the reader, as the
        /// sender.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRspAtmosphericPsiChanged(object sender, EventArgs e) {
            OnAtmosphericPsiChanged();
        }

        /// <summary>
        /// Passes only the changed value type on to the inherited OnValueTypeTitleChanged; the
        /// sender is dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnValueTypeTitlesChanged(object sender, ValueTypeTitleChangedEventArgs e) {
            OnValueTypeTitleChanged(e.GetValueType());
        }
    }
}
