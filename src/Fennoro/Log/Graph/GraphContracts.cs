using System.Collections.Generic;
using DataModel;
using Fennoro.Log.Data;
using StaticPressure;

namespace Fennoro.Log.Graph
{
    /// <summary>
    /// A stacked graph of a log.
    /// </summary>
    public interface ILogStackedGraph
    {
    }

    /// <summary>
    /// How the stacked graph of a single log is set up.
    /// </summary>
    public interface ISingleLogStackedGraphSettings
    {
    }

    public class SingleLogStackedGraphSettings : ISingleLogStackedGraphSettings
    {
    }

    /// <summary>
    /// A graph that the static-pressure overlay is drawn on.
    /// </summary>
    public interface IStaticPressureOverlayGraph
    {
    }

    /// <summary>
    /// A graph that shows water levels entered by hand.
    /// </summary>
    public interface IManualSwlDataGraph
    {
    }

    /// <summary>
    /// A graph that holds the graphs of its log's parts.
    /// </summary>
    public interface IParentLogGraph
    {
    }

    /// <summary>
    /// The graph of a log's dissipation tests; it gives the tests as the log does.
    /// </summary>
    public class DissipationLogGraph : IDissipationLog
    {
        public DissipationLogGraph(IDissipationLog dissipationLog, IParentLogGraph parent)
        {
            DissipationLog = dissipationLog;
            Parent = parent;
        }

        public IDissipationLog DissipationLog { get; }

        public IParentLogGraph Parent { get; }

        public LogTypeSpecific LogTypeSpecific
        {
            get { return DissipationLog.LogTypeSpecific; }
        }

        public IList<IList<DissipationCase>> Cases
        {
            get { return DissipationLog.Cases; }
        }
    }

    /// <summary>
    /// Keeps the graph a static-pressure overlay is drawn on and the overlay last worked out.
    /// </summary>
    public interface IHydrostaticChartStore
    {
        void RegisterGraph(IStaticPressureOverlayGraph graph);

        void UpdateStaticPressureNodesOverlay(StaticPressureInput calcInput, ISeriesData depthSeriesData, ISeriesData psiSeriesData, StaticPressureResult calcResult);
    }

    public class HydrostaticChartStore : IHydrostaticChartStore
    {
        public IStaticPressureOverlayGraph Graph { get; private set; }

        public StaticPressureInput Input { get; private set; }
        public ISeriesData DepthSeries { get; private set; }
        public ISeriesData PsiSeries { get; private set; }
        public StaticPressureResult Result { get; private set; }

        public void RegisterGraph(IStaticPressureOverlayGraph graph)
        {
            Graph = graph;
        }

        public void UpdateStaticPressureNodesOverlay(StaticPressureInput calcInput, ISeriesData depthSeriesData, ISeriesData psiSeriesData, StaticPressureResult calcResult)
        {
            Input = calcInput;
            DepthSeries = depthSeriesData;
            PsiSeries = psiSeriesData;
            Result = calcResult;
        }
    }
}
