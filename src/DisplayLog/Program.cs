/*
 * Starts the log display: it builds the container, initializes the value-type registrar, shows the
 * main form, and disposes the container once the display returns.
 */
using System;
using System.Windows.Forms;
using QUAREREX;
using Unity;

namespace DisplayLog
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            using (IUnityContainer container = Composition.Build())
            {
                container.Resolve<IValueTypeRegistrar>().Initialize();
                frmDisplayLog.Display();
            }
        }
    }
}
