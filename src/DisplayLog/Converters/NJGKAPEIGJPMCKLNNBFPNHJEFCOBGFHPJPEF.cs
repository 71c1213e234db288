using System;
using BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN;
using Fennoro.Log.Data;

namespace DisplayLog.Converters
{
    /// <summary>
    /// Gives the converter of each value type, from raw values to the shown unit.
    /// </summary>
    public abstract class NJGKAPEIGJPMCKLNNBFPNHJEFCOBGFHPJPEF
    {
        private readonly Func<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD, UnitConverter> converterFactory;

        protected NJGKAPEIGJPMCKLNNBFPNHJEFCOBGFHPJPEF(Func<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD, UnitConverter> converterFactory)
        {
            this.converterFactory = converterFactory;
        }

        public UnitConverter GetConverter(KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD valueType)
        {
            return converterFactory(valueType);
        }
    }

    /// <summary>
    /// The program's converter host.
    /// </summary>
    public class ConverterHost : ConverterHostBase
    {
        public ConverterHost(Func<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD, UnitConverter> converterFactory) : base(converterFactory)
        {
        }
    }
}
