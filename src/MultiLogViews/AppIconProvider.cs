/*
 * Loads the application icon once, from a resource embedded in this assembly, when the provider is
 * built. GetIcon then hands out that same Icon on every call.
 */
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using static HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN;
using DisplayLog;

using ViewContracts;

namespace MultiLogViews
{
    public class AppIconProvider : IAppIconProvider
    {
        private readonly Icon icon;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppIconProvider()
        {
            LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            Assembly assembly = typeof(AppIconProvider).Assembly;
            // The Icon reads the stream when it is built. A name with no matching resource gives a
            // null stream, which the Icon constructor rejects.
            icon = new Icon(assembly.GetManifestResourceStream(StringTable.Default.Get(35880)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public Icon GetIcon()
        {
            // Every caller shares this one instance, so disposing it affects all of them.
            return icon;
        }
    }
}
