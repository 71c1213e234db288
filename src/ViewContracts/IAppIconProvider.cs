/*
 * Declares a single-method contract that returns a System.Drawing Icon, alongside two interfaces
 * with no members.
 */
using System.Drawing;

namespace ViewContracts
{
    /// <summary>
    /// Gives the application icon.
    /// </summary>
    public interface IAppIconProvider
    {
        Icon GetIcon();
    }

    public interface FIDEFGHCHGMGCIGOJJIFPIJBFGANKLIIFBBK
    {
    }

    public interface PMCBFKDGHKCJOIPLHLBNMBGIMIIJHOPANEGM
    {
    }
}
