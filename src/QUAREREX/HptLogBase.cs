using System;
using DataModel;
using Fennoro.Log.Data;

namespace QUAREREX
{
    /// <summary>
    /// A pressure log read from its archive like every log, whose value types have titles.
    /// </summary>
    public class HptLogBase : PressureLogBase
    {
        public HptLogBase(Func<ILogDataSource, ILogDataTable> dataTableFactory, ITdPressureStore logContext)
            : base(dataTableFactory, logContext)
        {
        }

        /// <summary>
        /// Tells that the title of a value type changed; the sender is the log.
        /// </summary>
        public event EventHandler<ValueTypeTitleChangedEventArgs> ValueTypeTitleChanged;

        public override void InitLog(string path, LogTableDefinition definition, string folder, string name, string description)
        {
            InitLog(path, definition as HptLogDefinition ?? new HptLogDefinition(definition.LogType), folder, name, description);
        }

        public virtual void InitLog(string path, HptLogDefinition info, string folder, string name, string description)
        {
            base.InitLog(path, info, folder, name, description);
        }

        /// <summary>
        /// The title of a value type: the name of its column.
        /// </summary>
        public virtual string GetValueTypeTitle(ISeriesData valueType)
        {
            return valueType.ColumnType.ToString();
        }

        protected void OnValueTypeTitleChanged(ISeriesData valueType)
        {
            ValueTypeTitleChanged?.Invoke(this, new ValueTypeTitleChangedEventArgs(valueType));
        }
    }
}
