using System.Drawing;

namespace Fennoro.Apps.DisplayLog.Properties
{
    /// <summary>
    /// The program's pictures, embedded in the assembly.
    /// </summary>
    internal static class Resources
    {
        private static Image fennoroLogo21;

        /// <summary>
        /// The logo printed in report footers.
        /// </summary>
        internal static Image FennoroLogo21
        {
            get
            {
                return fennoroLogo21 ?? (fennoroLogo21 = new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Fennoro.Apps.DisplayLog.Properties.FennoroLogo21.png")));
            }
        }
    }
}
