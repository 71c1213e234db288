/*
 * Carries one cell's column index, column name and value to a validating handler. The handler can
 * set the inherited Cancel flag and ErrorText. The three inputs are readonly, so only Cancel and
 * ErrorText change after construction.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DataGridEvents
{
    public class CellValidatingEventArgs : CancelEventArgs
    {
        public readonly int ColumnIndex;
        public readonly string ColumnName;
        public readonly object Value;

        private string errorText;

        public string ErrorText
        {
            get { return errorText; }
            set { errorText = value; }
        }

        public CellValidatingEventArgs(int columnIndex, string columnName, object value)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();

            ColumnIndex = columnIndex;
            ColumnName = columnName;
            Value = value;

            // ErrorText starts as an empty string, not null, so readers get text without a null
            // check.
            ErrorText = String.Empty;
            return;
        }
    }
}
