/*
 * Records, for one unit type, the unit before and after a change. Both are Unit instances, so each
 * carries its own symbol and its factor from the native unit.
 */
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;

namespace LogChanges
{
    public class UnitTypeChange
    {
        public readonly Fennoro.Log.Data.UnitType UnitType;
        public readonly Unit OldUnit;
        public readonly Unit NewUnit;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnitTypeChange(Fennoro.Log.Data.UnitType unitType, Unit oldUnit, Unit newUnit)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            UnitType = unitType;
            OldUnit = oldUnit;
            NewUnit = newUnit;
        }
    }
}
