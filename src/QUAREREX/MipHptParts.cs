using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DataModel;
using Fennoro.Log.Data;
using LogModel;

namespace QUAREREX
{
    /// <summary>
    /// What a MIP/HPT log holds besides its data: its detectors and response tests.
    /// </summary>
    public interface IMipHptSource
    {
        DetectorList Detectors { get; }
        ResponseTest PreResponse { get; }
        ResponseTest PostResponse { get; }
    }

    /// <summary>
    /// A MIP/HPT log.
    /// </summary>
    public interface IMipHptLog : IHptLog, IMipHptSource, IHydrostaticSource
    {
    }

    public interface KEBPOOAIBFGMNDDHDOPCFIGBINOEBBPBFKLO
    {
    }

    public interface EBJBEKEHDHNJACMBKHILCCDKHLNFECGHAOHB
    {
    }

    /// <summary>
    /// The detectors of a MIP log, read from its info text.
    /// </summary>
    public class DetectorList : List<Detector>
    {
        private static readonly Regex DetectorLine = new Regex(@"^\s*Detector\s*([1-4])\s*:\s*(.*?)\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// Takes the detectors from the info text, one a line such as "Detector 1: PID (uV)";
        /// none when there is no info text.
        /// </summary>
        public void PopulateFromInf(string infText)
        {
            Clear();
            foreach (Match match in DetectorLine.Matches(infText ?? ""))
            {
                Add(new Detector(int.Parse(match.Groups[1].Value), match.Groups[2].Value, match.Groups[3].Value));
            }
        }
    }

    /// <summary>
    /// Tells which value type's title changed.
    /// </summary>
    public class ValueTypeTitleChangedEventArgs : EventArgs
    {
        private readonly ISeriesData valueType;

        public ValueTypeTitleChangedEventArgs(ISeriesData valueType)
        {
            this.valueType = valueType;
        }

        public ISeriesData GetValueType()
        {
            return valueType;
        }
    }

    /// <summary>
    /// The titles of a MIP log's value types: a detector column is titled with the detector's
    /// name and unit, any other with its column's name.
    /// </summary>
    public class ValueTypeTitles
    {
        private Dictionary<ColumnType, string> titles = new Dictionary<ColumnType, string>();

        public event EventHandler<ValueTypeTitleChangedEventArgs> ValueTypeTitleChanged;

        /// <summary>
        /// Titles the detector columns of the log type, and tells of each title that changed.
        /// </summary>
        public void Initialize(DetectorList detectors, HptLogDefinition info)
        {
            Dictionary<ColumnType, string> old = titles;
            titles = detectors
                .Select(detector => new { Column = ColumnType.Detector1 + detector.Number - 1, Title = detector.Name + " (" + detector.Unit + ")" })
                .Where(title => info.LogTypeSpecific.ColumnTypes.Contains(title.Column))
                .ToDictionary(title => title.Column, title => title.Title);
            foreach (ColumnType column in old.Keys.Union(titles.Keys).Where(c => !old.TryGetValue(c, out string before) || !titles.TryGetValue(c, out string after) || before != after))
            {
                ValueTypeTitleChanged?.Invoke(this, new ValueTypeTitleChangedEventArgs(new SeriesData(column)));
            }
        }

        public string GetValueTypeTitle(ISeriesData valueType)
        {
            return titles.TryGetValue(valueType.ColumnType, out string title) ? title : valueType.ColumnType.ToString();
        }
    }

    /// <summary>
    /// A response test of a MIP log: rows of time (s) and a reading for each detector.
    /// </summary>
    public class ResponseTest
    {
        public ResponseTest(string name, ILog log, DetectorList detectors, IList<FloatRow> dataTable)
        {
            Name = name;
            Log = log;
            Detectors = detectors;
            DataTable = dataTable;
        }

        public string Name { get; }
        public ILog Log { get; }
        public DetectorList Detectors { get; }
        public IList<FloatRow> DataTable { get; }
    }

    /// <summary>
    /// The graph of a response test; it gives the test as the test does.
    /// </summary>
    public class ResponseTestGraph : ResponseTest
    {
        public ResponseTestGraph(ResponseTest response)
            : base(response.Name, response.Log, response.Detectors, response.DataTable)
        {
            Response = response;
        }

        public ResponseTest Response { get; }
    }

    /// <summary>
    /// The response tests of a MIP log: taken before logging (its .pre.rsp file) and after it
    /// (.post.rsp); each is null when the log has none.
    /// </summary>
    public class ResponseTests
    {
        public ResponseTest PreResponse { get; private set; }
        public ResponseTest PostResponse { get; private set; }

        public void Initialize(string path, DetectorList detectors, ILog log)
        {
            PreResponse = Read(path, ".pre.rsp", "Pre-log response", detectors, log);
            PostResponse = Read(path, ".post.rsp", "Post-log response", detectors, log);
        }

        private static ResponseTest Read(string path, string suffix, string name, DetectorList detectors, ILog log)
        {
            string text = LogArchive.ReadText(path, entry => entry.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
            return text == null ? null : new ResponseTest(name, log, detectors, LogArchive.ParseRows(text));
        }
    }
}
