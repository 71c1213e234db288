using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Fennoro.Log.Data;
using DataModel;

namespace QUAREREX
{
    /// <summary>
    /// An OIP/HPT log.
    /// </summary>
    public interface IOipHptLog : IHptLog, IHydrostaticSource, IDisposable
    {
        void SelectImageByDepth(float depth);
        void SelectImageByName(string name);
        float[] StillArray { get; }
        float GetValueFromNative(float value);
        void TriggerArrowPressed(Keys key);
        void TriggerArrowReleased(Keys key);
    }

    public interface EMGDDCODHLNJMODGGGBOBOMDFLKCBIOAGNGN
    {
    }

    public interface CHAGFBOCNKAGOANNDFJCPKBKNJHEGHJPCAJF
    {
    }

    public interface JBJILPFIBENFDEFOPEEACPNAIHOEIDPDOKGF
    {
    }

    public interface JGOCAKBFJDHIDCADKHBCONJLDEOCPKEIGHDB
    {
    }

    /// <summary>
    /// A pressure log with the still images of its optical probe: the archive's image files,
    /// named image, the depth (ft, whole or with two decimals after '_'), 00, 50 or 100, an
    /// optional u or d, then lf, j or sp, and .json; for example image12_3050j.json, taken at
    /// 12.3 ft. One image is selected at a time.
    /// </summary>
    public class OipHptLogBase : HptLogBase, IDisposable
    {
        private static readonly Regex ImageName = new Regex(@"^image(\d+_\d{2}|\d+?)(?:00|50|100)[ud]?(?:lf|j|sp)\.json$", RegexOptions.IgnoreCase);
        private List<string> images = new List<string>();
        private int selected = -1;

        public OipHptLogBase(Func<ILogDataSource, ILogDataTable> dataTableFactory, ITdPressureStore logContext,
            HptLogReader logReader, HptLogWriter logWriter)
            : base(dataTableFactory, logContext)
        {
            LogReader = logReader;
            LogWriter = logWriter;
        }

        protected HptLogReader LogReader { get; }

        protected HptLogWriter LogWriter { get; }

        /// <summary>
        /// The depths of the images, shallowest first.
        /// </summary>
        public float[] StillArray { get; private set; } = new float[0];

        /// <summary>
        /// The name of the selected image, null before one is selected.
        /// </summary>
        public string SelectedImage
        {
            get { return selected < 0 ? null : images[selected]; }
        }

        /// <summary>
        /// Tells that another image is selected; while an arrow key steps through the images, it
        /// tells only once the key is released.
        /// </summary>
        public event EventHandler SelectedImageChanged;

        public override void InitLog(string path, HptLogDefinition info, string folder, string name, string description)
        {
            base.InitLog(path, info, folder, name, description);
            var stills = LogArchive.EntryNames(path)
                .Select(entry => new { Name = entry, Match = ImageName.Match(entry) })
                .Where(image => image.Match.Success)
                .Select(image => new { image.Name, Depth = float.Parse(image.Match.Groups[1].Value.Replace('_', '.'), CultureInfo.InvariantCulture) })
                .OrderBy(image => image.Depth)
                .ToList();
            images = stills.Select(still => still.Name).ToList();
            StillArray = stills.Select(still => still.Depth).ToArray();
            selected = -1;
        }

        /// <summary>
        /// Selects the image nearest the depth.
        /// </summary>
        public void SelectImageByDepth(float depth)
        {
            if (StillArray.Length > 0)
            {
                Select(Array.IndexOf(StillArray, StillArray.OrderBy(still => Math.Abs(still - depth)).First()));
            }
        }

        public void SelectImageByName(string name)
        {
            int index = images.FindIndex(image => string.Equals(image, name, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                Select(index);
            }
        }

        /// <summary>
        /// A native depth in the current unit system.
        /// </summary>
        public float GetValueFromNative(float value)
        {
            return (float)new UnitConverter(UnitType.Length).ConvertFromNative(value);
        }

        /// <summary>
        /// Up selects the image above, Down the one below.
        /// </summary>
        public void TriggerArrowPressed(Keys key)
        {
            int step = key == Keys.Up ? -1 : key == Keys.Down ? 1 : 0;
            if (step != 0 && images.Count > 0)
            {
                selected = Math.Max(0, Math.Min(images.Count - 1, selected + step));
            }
        }

        public void TriggerArrowReleased(Keys key)
        {
            if ((key == Keys.Up || key == Keys.Down) && selected >= 0)
            {
                SelectedImageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Select(int index)
        {
            if (index != selected)
            {
                selected = index;
                SelectedImageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lets go of the images.
        /// </summary>
        public void Dispose()
        {
            images = new List<string>();
            StillArray = new float[0];
            selected = -1;
        }
    }
}
