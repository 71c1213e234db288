using System;
using System.Collections.Generic;
using System.Linq;
using DataModel;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// The definitions of every log type, in the order of the LogType values.
    /// </summary>
    public class LogTypeList
    {
        public IList<LogTableDefinition> Types { get; } =
            Enum.GetValues(typeof(LogType)).Cast<LogType>().Select(type => new LogTableDefinition(type)).ToList();
    }
}
