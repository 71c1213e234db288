/*
 * Declares empty contract types across several namespaces: display, panel and graph host
 * interfaces, a response test time, graph model types and a detector log. None has members.
 */
namespace DisplayFramework
{
    public interface IDisplay
    {
    }

    public interface IDisplayPanel
    {
    }
}

namespace GraphHosting
{
    public interface IGraphHost
    {
    }
}

namespace DisplayLogCore
{
    /// <summary>
    /// When a response test was taken.
    /// </summary>
    public class ResponseTestTime
    {
    }
}

namespace GraphModel
{
    public interface IStackedLineGraphControl
    {
    }

    public class LogGraph
    {
    }

    public class MultiLogGraphControl
    {
    }

    public class MultiLogGraphModel
    {
    }
}

namespace LogModel
{
    public class DetectorLog
    {
    }
}
