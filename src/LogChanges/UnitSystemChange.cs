/*
 * Records a switch of unit system. OldSystem is nullable, so a change can be built with no earlier
 * system; NewSystem is always set.
 */
using System.Runtime.CompilerServices;

namespace LogChanges
{
    public class UnitSystemChange
    {
        public readonly Fennoro.Log.Data.UnitSystem? OldSystem;
        public readonly Fennoro.Log.Data.UnitSystem NewSystem;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UnitSystemChange(Fennoro.Log.Data.UnitSystem? oldSystem, Fennoro.Log.Data.UnitSystem newSystem)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            OldSystem = oldSystem;
            NewSystem = newSystem;
        }
    }
}
