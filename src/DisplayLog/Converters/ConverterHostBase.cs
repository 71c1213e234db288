/*
 * Derived converter hosts get a constructor that passes a factory, which maps each series to a
 * unit converter, to the base provider and then makes one static call.
 */
using System;
using DataModel;
using Fennoro.Log.Data;

namespace DisplayLog.Converters
{
    public abstract class ConverterHostBase : ConverterProviderBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConverterHostBase(Func<ISeriesData, UnitConverter> converterFactory) : base(converterFactory)
        {
            // This runs after the base constructor has received the factory, once for each
            // constructed instance.
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
        }
    }
}
