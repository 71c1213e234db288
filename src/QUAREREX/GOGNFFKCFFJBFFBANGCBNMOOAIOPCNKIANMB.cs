using System.Collections.Generic;
using System.Linq;
using BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN;
using Fennoro.Log.Data;

namespace QUAREREX
{
    /// <summary>
    /// Registers the value types with what the graphs share, once at start.
    /// </summary>
    public interface GOGNFFKCFFJBFFBANGCBNMOOAIOPCNKIANMB
    {
        void Initialize();
    }

    /// <summary>
    /// The value types the graphs can show: the name each is registered under, and its column.
    /// </summary>
    public static class FBIOJOBICCBDAOLNANLNFMFLNIPFIPANOLOF
    {
        public static readonly IReadOnlyDictionary<string, ColumnType> KMBOCCHONBBEBFJKDIIHNFFLKKLPIEGENPBK =
            System.Enum.GetValues(typeof(ColumnType)).Cast<ColumnType>().ToDictionary(column => column.ToString());
    }

    /// <summary>
    /// The method of what the graphs share under the name the registrar calls it by.
    /// </summary>
    public static class GraphDataNames
    {
        public static void CLGEGEKKHKADPMGJECJMMPJEKEHLCCFIECGA(this DCFBNEJIFNONJBPMJDMMBBHIMNJJJAOCBHLE registry, KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD valueType) => registry.AddValueType(valueType);
    }
}
