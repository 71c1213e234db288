using System;
using DataModel;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// A log with hydraulic profiling: besides its rows it holds its response file (.dsp.rsp) and
    /// its dissipation tests (.dsp).
    /// </summary>
    public class HPTLog : LogBase
    {
        private readonly IAtmosphericDataFile _atmosphericDataFile;
        private readonly IPsiTableRepository _psiTableRepository;

        public HPTLog(Func<ILogDataSource, ILogDataTable> dataTableFactory, IAtmosphericDataFile atmosphericDataFile, IPsiTableRepository psiTableRepository)
            : base(dataTableFactory)
        {
            _atmosphericDataFile = atmosphericDataFile;
            _psiTableRepository = psiTableRepository;
        }

        /// <summary>
        /// The text of the response file, null when the log has none.
        /// </summary>
        public string RspText
        {
            get { return _atmosphericDataFile.RspText; }
        }

        /// <summary>
        /// The dissipation tests, null when the log has none.
        /// </summary>
        public IDissipationLog DissipationLog { get; private set; }

        public override void InitLog(string path, LogTableDefinition definition, string folder, string name, string description)
        {
            base.InitLog(path, definition, folder, name, description);
            _atmosphericDataFile.Initialize(path, folder, UnitSettings.GetCurrentUnit());
            DissipationLog = _psiTableRepository.LoadDissipationLog(path, this, UnitSettings.GetCurrentUnit());
        }

        /// <summary>
        /// Takes a response file the user chose: gives its text, or null when it holds no reading.
        /// </summary>
        public string ReadRspFile(string path)
        {
            return _atmosphericDataFile.ReadRspFile(path);
        }
    }
}
