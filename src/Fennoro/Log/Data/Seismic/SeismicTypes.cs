using System;
using System.Collections.Generic;
using SeismicTests;

namespace Fennoro.Log.Data.Seismic
{
    /// <summary>
    /// Which velocity of a depth: of one series, or the least, greatest or average (Alias) over
    /// all series.
    /// </summary>
    public enum ColumnTypeRel
    {
        Primary,
        Min,
        Max,
        Alias,
    }

    /// <summary>
    /// The log a seismic report is printed for: its file, its header and its vertical offset.
    /// </summary>
    public interface IReferenceLog : LogHeader.IProjectHeader
    {
        string FilePath { get; }

        float GetConvertedVerticalOffset();
    }

    /// <summary>
    /// A seismic log: its tests, the channel its traces are read from, and the picked series.
    /// </summary>
    public interface ISeismicLog : IReferenceLog
    {
        TestData Tests { get; }

        int Channel { get; }

        ShearWaveArrivalSeriesCollection ArrivalSeriesCollection { get; }
    }

    public static class SeismicProcessing
    {
        public static float GetSampledRefTimeAndCorrelation(IEnumerable<ShearWaveVelocityObject> objects, float cutoff, out float minDepth, out float maxDepth, out float minVelocity, out float maxVelocity)
            => ShearWaveLog.GetReciprocalAveragedVelocity(objects, cutoff, out minDepth, out maxDepth, out minVelocity, out maxVelocity);
    }

    /// <summary>
    /// Low-pass Butterworth filters: one or two second-order sections.
    /// </summary>
    public enum ButterworthFilters
    {
        TwoPole,
        FourPole,
    }
}

namespace Fennoro.Log.Data.Seismic.ShearWave
{
    /// <summary>
    /// The side of the source the hammer struck.
    /// </summary>
    public enum ShearWaveStrike
    {
        Left,
        Right,
    }
}

namespace LogHeader
{
    /// <summary>
    /// The project a log was recorded for.
    /// </summary>
    public interface IProjectHeader
    {
        string Client { get; }
        string Company { get; }
        string Location { get; }
        string Operator { get; }
        string ProjectID { get; }
        DateTime Date { get; }
    }
}
