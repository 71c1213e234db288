/*
 * Holds five public flags, two general and three fatal-level; the constructor makes the same
 * static call as LoadLog before setting every flag to true.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.Runtime.CompilerServices;

namespace DisplayLog
{
    public class LoadLogFatal
    {
        public bool Option1;
        public bool Option2;
        public bool FatalOption1;
        public bool FatalOption2;
        public bool FatalOption3;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoadLogFatal()
        {
            // Runs before any flag is assigned, so whatever this call does happens before the
            // fields take their values.
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            Option1 = true;
            Option2 = true;
            FatalOption1 = true;
            FatalOption2 = true;
            FatalOption3 = true;
        }
    }
}
