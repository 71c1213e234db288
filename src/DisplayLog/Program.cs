using System;
using System.Windows.Forms;

namespace DisplayLog
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            using (Composition.Build())
            {
                frmDisplayLog.Display();
            }
        }
    }
}
