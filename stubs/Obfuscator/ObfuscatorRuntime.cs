// Stand-in for the obfuscator's runtime, which the published build carries and this source does
// not: the start-up call that every obfuscated constructor makes, and the numbered string
// look-up. The start-up has nothing to set up here, so every call returns at once. The look-up
// decodes nothing: it gives back the id's digits as text.
using System.Globalization;

namespace HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA
{
    public static class IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN
    {
        public static void LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN()
        {
        }
    }
}

namespace DisplayLog
{
    public sealed class StringTable
    {
        public static readonly StringTable Default = new StringTable();

        public string Get(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
