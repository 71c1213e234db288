using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using static HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN;
using DisplayLog;

using NNLHNGMMECMOHMKJPJLEDHEGKMLACJNCGICM;

namespace OAGPGGHBHHPGBJEEKBGNEFLPJGIMPFJLDNFD
{
    public class JGOPLJENJCANKNPHAMONJCEPGKIMLAILOMID : BDEPHFNDGKOAPNPEPJAOKDJBFPCBEJJNDBIN
    {
        private readonly Icon icon;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public JGOPLJENJCANKNPHAMONJCEPGKIMLAILOMID()
        {
            LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            Assembly assembly = typeof(JGOPLJENJCANKNPHAMONJCEPGKIMLAILOMID).Assembly;
            // The icon is read once per instance, so a missing resource throws here at
            // construction rather than on a later getter call.
            icon = new Icon(assembly.GetManifestResourceStream(StringTable.Default.Get(35880)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Icon PGAKGPIPMIMMBHFOGAEILHJJGLEHPFKKHMFK()
        {
            // Each call returns the same shared instance, so callers must not dispose it.
            return icon;
        }
    }
}
