using System;
using DataModel;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// Reads the dissipation tests of a log.
    /// </summary>
    public interface IPsiTableRepository
    {
        /// <summary>
        /// The tests of the log archive at path (its .dsp file), null when it has none. The
        /// values stay in native units whatever the unit system.
        /// </summary>
        IDissipationLog LoadDissipationLog(string path, ILog log, UnitSystem unitSystem);
    }

    public class PsiTableRepository : IPsiTableRepository
    {
        public IDissipationLog LoadDissipationLog(string path, ILog log, UnitSystem unitSystem)
        {
            string text = LogArchive.ReadText(path, entry => entry.EndsWith(".dsp", StringComparison.OrdinalIgnoreCase));
            return text == null ? null : DissipationLog.Parse(text);
        }
    }
}
