using System;
using System.Collections.Generic;
using System.Linq;
using DataModel;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// What the hydrostatic tools read from a log or its graph: the dissipation tests, the water
    /// levels, the atmospheric pressure and the response file.
    /// </summary>
    public interface IHydrostaticSource
    {
        IDissipationLog DissipationLog { get; }
        IHydrostaticData HydrostaticData { get; }
        float AtmosphericPsi { get; }
        event EventHandler AtmosphericPsiChanged;
        string RspText { get; }
        string ReadRspFile(string filePath);
    }

    public interface IHydrostaticLog : IHydrostaticSource, ILog
    {
    }

    /// <summary>
    /// A static water level point: the hydrostatic pressure (psi) at a depth (ft), from a
    /// dissipation test or entered by hand.
    /// </summary>
    public class SwlPoint
    {
        public SwlPoint(float depth, float value, bool manual)
        {
            Depth = depth;
            Value = value;
            Manual = manual;
        }

        public float Depth { get; }
        public float Value { get; }
        public bool Manual { get; }
    }

    /// <summary>
    /// The static water level points of a log: those from its dissipation tests, and a list the
    /// user fills by hand.
    /// </summary>
    public interface IHydrostaticData
    {
        IList<SwlPoint> GetSwlPoints();

        IList<SwlPoint> GetManualSwlPoints();
    }

    /// <summary>
    /// Takes, for each test depth, the last pressure of the last test there less the atmospheric
    /// pressure, and works the points out again when the atmospheric pressure changes.
    /// </summary>
    public class HydrostaticData : IHydrostaticData
    {
        private readonly IHydrostaticSource source;
        private readonly List<SwlPoint> manualPoints = new List<SwlPoint>();
        private List<SwlPoint> points;

        public HydrostaticData(IHydrostaticSource source)
        {
            this.source = source;
            source.AtmosphericPsiChanged += (sender, e) => points = null;
        }

        public IList<SwlPoint> GetSwlPoints()
        {
            if (points == null)
            {
                int depth = LogTypeSpecific.Dissipation.ColumnTypes.IndexOf(ColumnType.Depth);
                int pressure = LogTypeSpecific.Dissipation.ColumnTypes.IndexOf(ColumnType.Pressure);
                points = (source.DissipationLog?.Cases ?? new List<IList<DissipationCase>>())
                    .Select(tests => tests.Last().DataTable.Last())
                    .Select(stable => new SwlPoint(stable[depth], stable[pressure] - source.AtmosphericPsi, false))
                    .ToList();
            }
            return points;
        }

        public IList<SwlPoint> GetManualSwlPoints()
        {
            return manualPoints;
        }
    }
}
