/*
 * Holds one float reading at a row and column position in a grid, as a plain mutable value type.
 */
using System.Runtime.CompilerServices;

namespace DisplayLog.Structures
{
    public struct GridCell
    {
        public int Row;
        public int Column;
        public float Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GridCell(int row, int column, float value)
        {
            this.Row = row;
            this.Column = column;
            this.Value = value;
        }
    }
}
