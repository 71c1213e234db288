/*
 * Builds a window whose layout comes from InitializeComponent in the designer half of this partial
 * class; Display creates one instance, shows it modally and disposes it once it closes.
 */
using System;
using System.Runtime.CompilerServices;
using Fennoro.Components.Graphing;

#pragma warning disable 1591

namespace DisplayLog
{
    public partial class frmDisplayLog : System.Windows.Forms.Form
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public frmDisplayLog()
        {
            // This call completes before InitializeComponent creates any control.
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            InitializeComponent();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Windows.Forms.DialogResult Display()
        {
            // A form shown with ShowDialog is not disposed on close, so the using block releases
            // it and its controls after the dialog returns.
            using (frmDisplayLog form = new frmDisplayLog())
            {
                return form.ShowDialog();
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnPage_Click(object sender, EventArgs e)
        {
            
        }
    }
}
