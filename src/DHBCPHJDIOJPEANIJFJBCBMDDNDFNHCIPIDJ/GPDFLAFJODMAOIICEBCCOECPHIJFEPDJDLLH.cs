using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN;
using QUAREREX;

namespace DHBCPHJDIOJPEANIJFJBCBMDDNDFNHCIPIDJ
{
    public partial class GPDFLAFJODMAOIICEBCCOECPHIJFEPDJDLLH : PrintDocument
    {
        private sealed partial class dk
        {
            /// <summary>
            /// Keeps only entries whose InfText is set; an empty string still passes, since only
            /// null is rejected. A null entry throws rather than being skipped.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal bool bmw(EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP entry) => entry.InfText != null;
            /// <summary>
            /// Type test only; a null item yields false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal bool bmx(NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG item) => item is EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP;
            [MethodImpl(MethodImplOptions.NoInlining)] internal bool bmy(EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP entry) => entry.InfText != null;
        }
    }
}
