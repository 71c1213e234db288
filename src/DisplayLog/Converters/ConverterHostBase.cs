using System;
using BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN;
using HEMFEJDLHOEKNOKPKEKGBHGCCFBPEIOLGDKJ = Fennoro.Log.Data.UnitConverter;

namespace DisplayLog.Converters
{
    /// <summary>
    /// Abstract; the caller-supplied factory picks the converter that turns each raw entry into its
    /// shown form.
    /// </summary>
    public abstract class ConverterHostBase : NJGKAPEIGJPMCKLNNBFPNHJEFCOBGFHPJPEF
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ConverterHostBase(Func<KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD, HEMFEJDLHOEKNOKPKEKGBHGCCFBPEIOLGDKJ> converterFactory) : base(converterFactory)
        {
            // Runs after the base constructor, so every instance triggers this start-up call once
            // the factory is stored.
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
        }
    }
}
