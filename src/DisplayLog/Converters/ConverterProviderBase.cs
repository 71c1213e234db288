using System;
using Fennoro.Log.Data;
using DataModel;

namespace DisplayLog.Converters
{
    /// <summary>
    /// Gives the converter of each value type, from raw values to the shown unit.
    /// </summary>
    public abstract class ConverterProviderBase
    {
        private readonly Func<ISeriesData, UnitConverter> converterFactory;

        protected ConverterProviderBase(Func<ISeriesData, UnitConverter> converterFactory)
        {
            this.converterFactory = converterFactory;
        }

        public UnitConverter GetConverter(ISeriesData valueType)
        {
            return converterFactory(valueType);
        }
    }

    /// <summary>
    /// The program's converter host.
    /// </summary>
    public class ConverterHost : ConverterHostBase
    {
        public ConverterHost(Func<ISeriesData, UnitConverter> converterFactory) : base(converterFactory)
        {
        }
    }
}
