using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using QUAREREX;

namespace LogPrinting
{
    /// <summary>
    /// Prints the info text of the MIP/HPT and OIP/HPT graphs among the given logs and graphs, a
    /// page a graph; graphs without info text are left out.
    /// </summary>
    public partial class InfTextPrintDocument : PrintDocument
    {
        private readonly List<IHptLog> items;
        private readonly PageFilters filters = new PageFilters();
        private List<HptLogGraphBase> pages;
        private int printed;

        public InfTextPrintDocument(IEnumerable<IHptLog> items)
        {
            this.items = items.ToList();
        }

        /// <summary>
        /// The graphs printed.
        /// </summary>
        public IEnumerable<HptLogGraphBase> Graphs
        {
            get { return items.Where(filters.IsHptGraph).Cast<HptLogGraphBase>().Where(filters.HasInfText); }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            pages = Graphs.ToList();
            printed = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            if (printed < pages.Count)
            {
                using (var font = new Font(FontFamily.GenericSansSerif, 10))
                {
                    e.Graphics.DrawString(pages[printed++].InfText, font, Brushes.Black, e.MarginBounds);
                }
            }
            e.HasMorePages = pages.Skip(printed).Any(filters.HasPageToPrint);
            base.OnPrintPage(e);
        }
    }
}
