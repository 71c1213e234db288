/*
 * Passes a column's index and name, with a value and the type it should become, to a parse
 * handler. The handler can replace the inherited Value with the parsed result. Handled starts
 * false until a handler sets it.
 */
using System;
using System.Windows.Forms;

namespace DataGridEvents
{
    public class ColumnParseEventArgs : ConvertEventArgs
    {
        public readonly int ColumnIndex;
        public readonly string ColumnName;

        private bool handled;

        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }

        public ColumnParseEventArgs(int columnIndex, string columnName, object value, Type desiredType) : base(value, desiredType)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();

            ColumnIndex = columnIndex;
            ColumnName = columnName;

            Handled = false;
            return;
        }
    }
}
