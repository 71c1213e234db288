using System.Collections.Generic;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// One row of log data, its values in the order of the log type's columns.
    /// </summary>
    public class FloatRow : List<float>
    {
        public FloatRow()
        {
        }

        public FloatRow(IEnumerable<float> values) : base(values)
        {
        }
    }
}
