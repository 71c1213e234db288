using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// The response file of a log (.dsp.rsp): rows of time and pressure (psi), the first one the
    /// reading at the surface, which is the atmospheric pressure.
    /// </summary>
    public interface IAtmosphericDataFile
    {
        /// <summary>
        /// Reads the response file in the log archive at logPath. Pressures stay in psi whatever
        /// the unit system.
        /// </summary>
        void Initialize(string logPath, string folder, UnitSystem unitSystem);

        float AtmosphericPsi { get; }

        event EventHandler AtmosphericPsiChanged;

        string RspText { get; }

        /// <summary>
        /// Takes a response file the user chose: gives its text, or null when it holds no reading.
        /// </summary>
        string ReadRspFile(string path);
    }

    public class AtmosphericDataFile : IAtmosphericDataFile
    {
        public float AtmosphericPsi { get; private set; } = float.NaN;

        public event EventHandler AtmosphericPsiChanged;

        public string RspText { get; private set; }

        public void Initialize(string logPath, string folder, UnitSystem unitSystem)
        {
            SetText(LogArchive.ReadText(logPath, entry => entry.EndsWith(".dsp.rsp", StringComparison.OrdinalIgnoreCase)));
        }

        public string ReadRspFile(string path)
        {
            string text = File.ReadAllText(path);
            if (float.IsNaN(SurfacePsi(text)))
            {
                return null;
            }
            SetText(text);
            return text;
        }

        private void SetText(string text)
        {
            RspText = text;
            float psi = text == null ? float.NaN : SurfacePsi(text);
            if (!psi.Equals(AtmosphericPsi))
            {
                AtmosphericPsi = psi;
                AtmosphericPsiChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The pressure of the first row, NaN when the text does not start with a row of time and
        /// pressure.
        /// </summary>
        private static float SurfacePsi(string text)
        {
            string[] first = (LogArchive.SplitLines(text).FirstOrDefault(line => line.Trim().Length > 0) ?? "")
                .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            return first.Length >= 2 && first.All(value => float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                ? float.Parse(first[1], NumberStyles.Float, CultureInfo.InvariantCulture)
                : float.NaN;
        }
    }
}
