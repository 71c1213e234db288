/*
 * Holds three public info-level flags; the constructor makes one static call and then sets all
 * three to true, so a new instance starts with each enabled.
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
    public class LoadLogInfo
    {
        public bool InfoOption1;
        public bool InfoOption2;
        public bool InfoOption3;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoadLogInfo()
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            // These are assigned after the static call; as public fields, callers can clear any of
            // them once the object is built.
            InfoOption1 = true;
            InfoOption2 = true;
            InfoOption3 = true;
        }
    }
}
