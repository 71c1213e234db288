using System;
using DataModel;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// Where the time-dependent pressures of a log are kept.
    /// </summary>
    public interface ITdPressureStore
    {
    }

    public class TdPressureStore : ITdPressureStore
    {
    }

    /// <summary>
    /// A log with pressure readings, read from its archive like every log.
    /// </summary>
    public class PressureLogBase : LogBase
    {
        public PressureLogBase(Func<ILogDataSource, ILogDataTable> dataTableFactory, ITdPressureStore tdPressureStore) : base(dataTableFactory)
        {
            TdPressureStore = tdPressureStore;
        }

        protected ITdPressureStore TdPressureStore { get; }
    }
}
