using System.Runtime.CompilerServices;
using EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC = Fennoro.Log.Data.Unit;

namespace BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN
{
    /// <summary>
    /// Records a new unit for one data column, keeping old and new units fixed after construction.
    /// </summary>
    public class ColumnUnitChange
    {
        /// <summary>
        /// Identifies which column changed; other columns keep their units.
        /// </summary>
        public readonly Fennoro.Log.Data.ColumnType ColumnType;
        public readonly EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC OldUnit;
        public readonly EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC NewUnit;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnUnitChange(Fennoro.Log.Data.ColumnType columnType, EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC oldUnit, EFMNBNGDODGOEADJJLEABIEKOHJJIBJBHGKC newUnit)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            ColumnType = columnType;
            OldUnit = oldUnit;
            NewUnit = newUnit;
        }
    }
}
