using System.Collections.Generic;
using System.Linq;
using Fennoro.Log.Data.Seismic;
using Newtonsoft.Json;

namespace Fennoro.Log.Data.CustomDataSets
{
    /// <summary>
    /// The shear-wave picks of a log as they are saved: the channel and each named line of picks.
    /// </summary>
    public class ShearWaveDataSet
    {
        public ShearWaveDataSet(ShearWaveArrivalSeriesCollection series, int channel)
            : this(channel, series.Select(s => new ShearWaveDataLine(s.Name, s.ToList())).ToList())
        {
        }

        [JsonConstructor]
        private ShearWaveDataSet(int channel, List<ShearWaveDataLine> dataLines)
        {
            Channel = channel;
            DataLines = dataLines;
        }

        public int Channel { get; }

        public List<ShearWaveDataLine> DataLines { get; }
    }

    public class ShearWaveDataLine
    {
        public ShearWaveDataLine(string name, List<ShearWaveArrivalPoint> points)
        {
            Name = name;
            Points = points;
        }

        public string Name { get; }

        public List<ShearWaveArrivalPoint> Points { get; }
    }

    /// <summary>
    /// One value of a custom data column, at its depth.
    /// </summary>
    public class CustomColumnPoints
    {
        public float Depth { get; set; }

        public float Value { get; set; }
    }
}
