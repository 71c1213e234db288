using Fennoro.Log.Data;

namespace DataModel
{
    /// <summary>
    /// What a log table is: its log type and the column layout of that type.
    /// </summary>
    public class LogTableDefinition
    {
        protected LogTableDefinition()
        {
        }

        public LogTableDefinition(LogType logType)
        {
            SetDefinition(logType, LogTypeSpecific.For(logType));
        }

        public LogType LogType { get; private set; }

        public LogTypeSpecific LogTypeSpecific { get; private set; }

        protected void SetDefinition(LogType logType, LogTypeSpecific logTypeSpecific)
        {
            LogType = logType;
            LogTypeSpecific = logTypeSpecific;
        }
    }
}
