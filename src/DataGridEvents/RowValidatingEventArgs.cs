/*
 * Carries a row's index and the row itself, typed as T, to a validating handler. The handler can
 * set the inherited Cancel flag and ErrorText.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace DataGridEvents
{
    public class RowValidatingEventArgs<T> : CancelEventArgs
    {
        public readonly int RowIndex;
        public readonly T Row;

        private string errorText;

        public string ErrorText
        {
            get { return errorText; }
            set { errorText = value; }
        }

        public RowValidatingEventArgs(int rowIndex, T rowVal)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();

            RowIndex = rowIndex;
            // ErrorText is not set here, so it stays null until a handler assigns it; the cell
            // version starts it empty instead.
            Row = rowVal;
        }
    }
}
