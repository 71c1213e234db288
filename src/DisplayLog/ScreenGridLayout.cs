/*
 * Sizes a grid from the primary monitor's dimensions at construction and keeps rows, columns and a
 * fixed spacing of 10 unchanged afterwards. Callers read them through the getters, or through
 * GetCount, which picks columns or rows by orientation.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DisplayLog
{
    public class ScreenGridLayout : LayoutProviderBase
    {
        /// <summary>
        /// Readonly and set only in the constructor, so a later change of monitor size has no
        /// effect here.
        /// </summary>
        private readonly int rowCount;
        private readonly int columnCount;
        private readonly int spacing;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScreenGridLayout()
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            spacing = 10;
            // Height below 600 gives 2 rows, below 768 gives 3, otherwise 4; a height of 700 gives
            // 3.
            if (SystemInformation.PrimaryMonitorSize.Height < 600)
            {
                rowCount = 2;
            }
            else if (SystemInformation.PrimaryMonitorSize.Height < 768)
            {
                rowCount = 3;
            }
            else
            {
                rowCount = 4;
            }
            // Width steps more finely up to 6 columns; a width of 800 falls under 900 and gives 4,
            // while 1024 or wider gives 6.
            if (SystemInformation.PrimaryMonitorSize.Width < 600)
            {
                columnCount = 2;
            }
            else if (SystemInformation.PrimaryMonitorSize.Width < 768)
            {
                columnCount = 3;
            }
            else if (SystemInformation.PrimaryMonitorSize.Width < 900)
            {
                columnCount = 4;
            }
            else if (SystemInformation.PrimaryMonitorSize.Width < 1024)
            {
                columnCount = 5;
            }
            else
            {
                columnCount = 6;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetRowCount()
        {
            return rowCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetColumnCount()
        {
            return columnCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetSpacing()
        {
            return spacing;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetCount(bool horizontal)
        {
            // True yields columns (cells across), false yields rows.
            if (horizontal)
            {
                return columnCount;
            }
            return rowCount;
        }
    }
}
