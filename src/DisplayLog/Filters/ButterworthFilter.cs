/*
 * Applies a Butterworth response to a sample array through second-order sections computed by
 * ApplySection, choosing the second- or fourth-order form from a ButterworthFilters value. The
 * public Filter overloads dispatch to the private per-order methods, and the fourth-order path
 * chains two sections in sequence.
 */
using System.Runtime.CompilerServices;

using Fennoro.Log.Data.Seismic;

namespace DisplayLog.Filters
{
    public partial class ButterworthFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double[] FourPoleFilter(double[] data, double cutoffFrequency, double samplingFrequency)
        {
            // Each stage is one second-order section; the constants 0.54119610014 and
            // 1.30656296488 are 1/(2cos(π/8)) and 1/(2cos(3π/8)), the section Q values of a
            // fourth-order Butterworth response. Cascading them in either order gives the same
            // filter.
            double[] firstPass = ApplySection(0.54119610014, data, cutoffFrequency, samplingFrequency);
            // The second section runs on the array returned by the first, so the result has passed
            // through both responses in turn.
            return ApplySection(1.30656296488, firstPass, cutoffFrequency, samplingFrequency);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double[] TwoPoleFilter(double[] data, double cutoffFrequency, double samplingFrequency)
        {
            // A single second-order section with Q 0.70710678 (√2/2) forms the second-order
            // Butterworth response.
            return ApplySection(0.70710678, data, cutoffFrequency, samplingFrequency);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] Filter(double[] data, double cutoffFrequency, double samplingFrequency)
        {
            // Without an explicit type, the second-order filter is used, so callers get a single
            // section unless they request FourPole.
            return Filter(ButterworthFilters.TwoPole, data, cutoffFrequency, samplingFrequency);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] Filter(ButterworthFilters filterType, double[] data, double cutoffFrequency, double samplingFrequency)
        {
            switch (filterType)
            {
                case ButterworthFilters.TwoPole:
                    return TwoPoleFilter(data, cutoffFrequency, samplingFrequency);
                case ButterworthFilters.FourPole:
                    return FourPoleFilter(data, cutoffFrequency, samplingFrequency);
                default:
                    // Any enum value other than TwoPole or FourPole, such as a cast integer,
                    // yields null rather than an exception, so callers must check the result.
                    return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ButterworthFilter()
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
        }
    }
}
