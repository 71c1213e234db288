using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Fennoro.Log.Data.CustomDataSets
{
    /// <summary>
    /// The data a user adds to a log (shear-wave picks, manual water levels), kept in one JSON
    /// file beside the log: the log's path with ".customdata" added.
    /// </summary>
    public class AdditionalDataStore
    {
        private const string ShearWaveKey = "ShearWaveDataSet";
        private const string ManualSwlKey = "ManualSwlDataSet";

        public AdditionalDataStore(string logPath)
        {
            LogPath = logPath;
            FilePath = logPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + ".customdata";
        }

        public string LogPath { get; }

        public string FilePath { get; }

        public void SaveShearWaveDataSet(ShearWaveDataSet dataSet)
        {
            JObject sets = Read();
            sets[ShearWaveKey] = JToken.FromObject(dataSet);
            Write(sets);
        }

        public ShearWaveDataSet LoadShearWaveDataSet(bool ask, bool remove)
        {
            return Load<ShearWaveDataSet>(ShearWaveKey, "shear wave data", ask, remove);
        }

        public IList<ManualSwlData> LoadManualSwlDataSet(bool ask, bool remove)
        {
            return Load<List<ManualSwlData>>(ManualSwlKey, "manual water levels", ask, remove);
        }

        /// <summary>
        /// The stored set, or null when there is none or the user declines it; asks first when
        /// ask is set, and takes the set out of the store when remove is set.
        /// </summary>
        private T Load<T>(string key, string description, bool ask, bool remove) where T : class
        {
            JObject sets = Read();
            JToken set = sets[key];
            if (set == null)
            {
                return null;
            }
            if (ask && MessageBox.Show("Load the saved " + description + " of '" + Path.GetFileName(LogPath) + "'?",
                    "Saved Data", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return null;
            }
            if (remove)
            {
                sets.Remove(key);
                Write(sets);
            }
            return set.ToObject<T>();
        }

        private JObject Read()
        {
            return File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();
        }

        private void Write(JObject sets)
        {
            File.WriteAllText(FilePath, sets.ToString(Formatting.Indented));
        }
    }
}
