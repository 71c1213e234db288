using DataModel;

namespace Fennoro.Log
{
    /// <summary>
    /// What a log is made from: its table definition.
    /// </summary>
    public class LogArgs : LogTableDefinition
    {
    }

    /// <summary>
    /// A log of probe data.
    /// </summary>
    public class Log : LogArgs
    {
    }
}
