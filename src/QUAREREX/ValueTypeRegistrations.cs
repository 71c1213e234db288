using System.Collections.Generic;
using System.Linq;
using Fennoro.Log.Data;

namespace QUAREREX
{
    /// <summary>
    /// Registers the value types with what the graphs share, once at start.
    /// </summary>
    public interface IValueTypeRegistrar
    {
        void Initialize();
    }

    /// <summary>
    /// The value types the graphs can show: the name each is registered under, and its column.
    /// </summary>
    public static class ValueTypeRegistrations
    {
        public static readonly IReadOnlyDictionary<string, ColumnType> Columns =
            System.Enum.GetValues(typeof(ColumnType)).Cast<ColumnType>().ToDictionary(column => column.ToString());
    }
}
