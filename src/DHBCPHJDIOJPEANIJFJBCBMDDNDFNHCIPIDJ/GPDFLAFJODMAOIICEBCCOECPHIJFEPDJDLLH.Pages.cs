using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN;
using QUAREREX;

namespace DHBCPHJDIOJPEANIJFJBCBMDDNDFNHCIPIDJ
{
    /// <summary>
    /// Prints the info text of the MIP/HPT and OIP/HPT graphs among the given logs and graphs, a
    /// page a graph; graphs without info text are left out.
    /// </summary>
    public partial class GPDFLAFJODMAOIICEBCCOECPHIJFEPDJDLLH : PrintDocument
    {
        private readonly List<NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG> items;
        private readonly dk filters = new dk();
        private List<EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP> pages;
        private int printed;

        public GPDFLAFJODMAOIICEBCCOECPHIJFEPDJDLLH(IEnumerable<NOPADJPIAJLDPBKGAJGALOCJIEDPNFKOODBG> items)
        {
            this.items = items.ToList();
        }

        /// <summary>
        /// The graphs printed.
        /// </summary>
        public IEnumerable<EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP> Graphs
        {
            get { return items.Where(filters.bmx).Cast<EELENIBJOGFPOPEPKEMCFJEKGADCPFELGGCP>().Where(filters.bmw); }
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
            e.HasMorePages = pages.Skip(printed).Any(filters.bmy);
            base.OnPrintPage(e);
        }
    }
}
