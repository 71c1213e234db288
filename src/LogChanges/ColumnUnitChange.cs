/*
 * Records a change of unit for one column: the column and its unit before and after. A value shown
 * in OldUnit converts by dividing by OldUnit.Factor and multiplying by NewUnit.Factor; for
 * example, 10 ft gives 10 / 1 × 0.3048 = 3.048 m.
 */
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;

namespace LogChanges
{
    public class ColumnUnitChange
    {
        public readonly Fennoro.Log.Data.ColumnType ColumnType;
        public readonly Unit OldUnit;
        public readonly Unit NewUnit;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnUnitChange(Fennoro.Log.Data.ColumnType columnType, Unit oldUnit, Unit newUnit)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            ColumnType = columnType;
            OldUnit = oldUnit;
            NewUnit = newUnit;
        }
    }
}
