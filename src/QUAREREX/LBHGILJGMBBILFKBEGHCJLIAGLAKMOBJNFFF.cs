using System;
using BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN;
using DataModel;
using Fennoro.Log.Data;

namespace QUAREREX
{
    /// <summary>
    /// A pressure log read from its archive like every log, whose value types have titles.
    /// </summary>
    public class LBHGILJGMBBILFKBEGHCJLIAGLAKMOBJNFFF : PressureLogBase
    {
        public LBHGILJGMBBILFKBEGHCJLIAGLAKMOBJNFFF(Func<KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG, PLIOGPENHGGGNAANGMPCJGPLEPKCNDKBBOLH> dataTableFactory, ITdPressureStore logContext)
            : base(source => dataTableFactory((KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG)source), logContext)
        {
        }

        /// <summary>
        /// Tells that the title of a value type changed; the sender is the log.
        /// </summary>
        public event EventHandler<EECGBDOCLDAFEIJLBOBALAIEOLPDPPJKKKIK> ValueTypeTitleChanged;

        public override void InitLog(string path, LogTableDefinition definition, string folder, string name, string description)
        {
            InitLog(path, definition as GBLNBLGIECOIPPMBEOMGEFEBFNHBGIBNGEAI ?? new GBLNBLGIECOIPPMBEOMGEFEBFNHBGIBNGEAI(definition.LogType), folder, name, description);
        }

        public virtual void InitLog(string path, GBLNBLGIECOIPPMBEOMGEFEBFNHBGIBNGEAI info, string folder, string name, string description)
        {
            base.InitLog(path, info, folder, name, description);
        }

        /// <summary>
        /// The title of a value type: the name of its column.
        /// </summary>
        public virtual string GetValueTypeTitle(KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD valueType)
        {
            return valueType.ColumnType.ToString();
        }

        protected void OnValueTypeTitleChanged(KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD valueType)
        {
            ValueTypeTitleChanged?.Invoke(this, new EECGBDOCLDAFEIJLBOBALAIEOLPDPPJKKKIK(valueType));
        }
    }
}
