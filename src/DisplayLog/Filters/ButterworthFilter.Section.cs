using System;

namespace DisplayLog.Filters
{
    public partial class ButterworthFilter
    {
        /// <summary>
        /// One second-order low-pass section with quality factor q at the cutoff frequency, run
        /// forward once over the data (a bilinear-transform biquad). Gives a new array.
        /// </summary>
        private static double[] ApplySection(double q, double[] data, double cutoffFrequency, double samplingFrequency)
        {
            double omega = 2 * Math.PI * cutoffFrequency / samplingFrequency;
            double cos = Math.Cos(omega);
            double alpha = Math.Sin(omega) / (2 * q);
            double a0 = 1 + alpha;
            double b0 = (1 - cos) / 2 / a0, b1 = (1 - cos) / a0, b2 = b0;
            double a1 = -2 * cos / a0, a2 = (1 - alpha) / a0;

            var result = new double[data.Length];
            double x1 = 0, x2 = 0, y1 = 0, y2 = 0;
            for (int i = 0; i < data.Length; i++)
            {
                double y = b0 * data[i] + b1 * x1 + b2 * x2 - a1 * y1 - a2 * y2;
                x2 = x1;
                x1 = data[i];
                y2 = y1;
                y1 = y;
                result[i] = y;
            }
            return result;
        }
    }
}
