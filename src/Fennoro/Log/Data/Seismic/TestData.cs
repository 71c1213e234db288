using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ShearWaveSamples;
using Fennoro.Log.Data.Seismic.ShearWave;
using Newtonsoft.Json;

namespace SeismicTests
{
    /// <summary>
    /// A seismic test file: the project header, the source offsets, the test depths (native
    /// units, shallowest first) and the traces recorded at them.
    /// </summary>
    public class TestData
    {
        public string Client { get; set; }
        public string Company { get; set; }
        public string ProjectLocation { get; set; }
        public string Operator { get; set; }
        public string ProjectId { get; set; }
        public DateTime Date { get; set; }

        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
        public float OffsetZ { get; set; }

        public List<float> Depths { get; set; } = new List<float>();

        /// <summary>
        /// The time between two samples of a trace, in ms.
        /// </summary>
        public float SampleInterval { get; set; }

        public List<TestTrace> Traces { get; set; } = new List<TestTrace>();
    }

    /// <summary>
    /// The trace of one strike at one test depth: a sample a time step, each with a value a
    /// channel.
    /// </summary>
    public class TestTrace
    {
        public float Depth { get; set; }
        public ShearWaveStrike Strike { get; set; }
        public List<float[]> Samples { get; set; } = new List<float[]>();

        public IEnumerable<ShearWaveSample> GetSamples()
        {
            return Samples.Select((values, index) => new ShearWaveSample(index, values, Strike));
        }
    }
}

namespace TestFiles
{
    using SeismicTests;

    public static class TestDataReader
    {
        /// <summary>
        /// Reads a test file; throws when it cannot be read as one.
        /// </summary>
        public static TestData FromJsonFile(string path)
        {
            return JsonConvert.DeserializeObject<TestData>(File.ReadAllText(path))
                ?? throw new InvalidDataException(string.Format("{0} holds no seismic test.", path));
        }
    }
}
