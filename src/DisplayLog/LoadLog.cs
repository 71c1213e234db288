/*
 * Holds six public flags for loading a log; the constructor makes one static call and then sets
 * every flag to true, so each new instance starts fully enabled.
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
    public class LoadLog
    {
        public bool Option1;
        public bool Option2;
        public bool Option3;
        public bool Option4;
        public bool Option5;
        public bool Option6;
        /// <summary>
        /// NoInlining keeps the constructor a separate call that the JIT won't fold into its
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoadLog()
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            Option1 = true;
            Option2 = true;
            Option3 = true;
            Option4 = true;
            Option5 = true;
            Option6 = true;
        }
    }
}
