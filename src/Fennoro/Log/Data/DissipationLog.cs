using System.Collections.Generic;
using System.Linq;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// The dissipation tests of a log: for each test depth, the tests taken there.
    /// </summary>
    public interface IDissipationLog
    {
        LogTypeSpecific LogTypeSpecific { get; }

        IList<IList<DissipationCase>> Cases { get; }
    }

    /// <summary>
    /// One dissipation test: pressure readings over time at one depth.
    /// </summary>
    public class DissipationCase : IOutputLog
    {
        public DissipationCase(IList<FloatRow> rows)
        {
            DataTable = rows;
            Depth = rows[0][LogTypeSpecific.Dissipation.ColumnTypes.IndexOf(ColumnType.Depth)];
        }

        public float Depth { get; }

        public IList<FloatRow> DataTable { get; }
    }

    public class DissipationLog : IDissipationLog
    {
        public DissipationLog(IList<IList<DissipationCase>> cases)
        {
            Cases = cases;
        }

        public LogTypeSpecific LogTypeSpecific
        {
            get { return LogTypeSpecific.Dissipation; }
        }

        public IList<IList<DissipationCase>> Cases { get; }

        /// <summary>
        /// The tests of a .dsp text: a test ends at a blank line or where the depth changes, and
        /// tests one after another at the same depth are kept together.
        /// </summary>
        public static DissipationLog Parse(string text)
        {
            int depthIndex = LogTypeSpecific.Dissipation.ColumnTypes.IndexOf(ColumnType.Depth);
            var tests = new List<DissipationCase>();
            var rows = new List<FloatRow>();
            foreach (string line in LogArchive.SplitLines(text))
            {
                FloatRow row = line.Trim().Length == 0 ? null : LogArchive.ParseRow(line);
                if (rows.Count > 0 && (row == null || row[depthIndex] != rows[0][depthIndex]))
                {
                    tests.Add(new DissipationCase(rows));
                    rows = new List<FloatRow>();
                }
                if (row != null)
                {
                    rows.Add(row);
                }
            }
            if (rows.Count > 0)
            {
                tests.Add(new DissipationCase(rows));
            }

            var cases = new List<IList<DissipationCase>>();
            foreach (DissipationCase test in tests)
            {
                if (cases.Count > 0 && cases.Last()[0].Depth == test.Depth)
                {
                    cases.Last().Add(test);
                }
                else
                {
                    cases.Add(new List<DissipationCase> { test });
                }
            }
            return new DissipationLog(cases);
        }
    }
}
