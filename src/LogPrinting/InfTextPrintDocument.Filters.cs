/*
 * Predicates used by InfTextPrintDocument to pick the graphs that become pages.
 */
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using QUAREREX;

namespace LogPrinting
{
    public partial class InfTextPrintDocument : PrintDocument
    {
        private sealed partial class PageFilters
        {
            [MethodImpl(MethodImplOptions.NoInlining)] internal bool HasInfText(HptLogGraphBase entry) => entry.InfText != null;
            [MethodImpl(MethodImplOptions.NoInlining)] internal bool IsHptGraph(IHptLog item) => item is HptLogGraphBase;
            /// <summary>
            /// This is the same test as HasInfText. Because the pages come from Graphs, which
            /// already passed that test, a remaining page fails it only if its InfText became null
            /// after printing began.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] internal bool HasPageToPrint(HptLogGraphBase entry) => entry.InfText != null;
        }
    }
}
