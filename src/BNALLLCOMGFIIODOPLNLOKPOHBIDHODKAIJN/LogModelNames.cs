using DataModel;
using Fennoro.Log.Data;

namespace BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN
{
    /// <summary>
    /// A log (DataModel.ILog).
    /// </summary>
    public interface NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG : ILog
    {
    }

    /// <summary>
    /// Something a data table is made for (DataModel.ILogDataSource).
    /// </summary>
    public interface KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG : ILogDataSource
    {
    }

    /// <summary>
    /// The rows of a log (a LogDataTable).
    /// </summary>
    public class PLIOGPENHGGGNAANGMPCJGPLEPKCNDKBBOLH : LogDataTable
    {
    }

    /// <summary>
    /// A log table definition (DataModel.LogTableDefinition).
    /// </summary>
    public class GBLNBLGIECOIPPMBEOMGEFEBFNHBGIBNGEAI : LogTableDefinition
    {
        public GBLNBLGIECOIPPMBEOMGEFEBFNHBGIBNGEAI(LogType logType) : base(logType)
        {
        }
    }

    /// <summary>
    /// A value type: a series of values that graphs show (DataModel.ISeriesData).
    /// </summary>
    public interface KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD : ISeriesData
    {
    }

    /// <summary>
    /// What the graphs share (DataModel.IGraphData).
    /// </summary>
    public interface DCFBNEJIFNONJBPMJDMMBBHIMNJJJAOCBHLE : IGraphData
    {
    }

    /// <summary>
    /// Reads a log's files.
    /// </summary>
    public class DEHBCOCNJINCGNAKKGHKKOAENOECCIFPBGJB
    {
    }

    /// <summary>
    /// Writes a log's files.
    /// </summary>
    public class OKKJAENIJKLFJJJALJPOIAFIAIGBMIBENNLE
    {
    }
}
