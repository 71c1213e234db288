using System.Drawing;

namespace NNLHNGMMECMOHMKJPJLEDHEGKMLACJNCGICM
{
    /// <summary>
    /// Gives the application icon.
    /// </summary>
    public interface BDEPHFNDGKOAPNPEPJAOKDJBFPCBEJJNDBIN
    {
        Icon PGAKGPIPMIMMBHFOGAEILHJJGLEHPFKKHMFK();
    }

    public interface FIDEFGHCHGMGCIGOJJIFPIJBFGANKLIIFBBK
    {
    }

    public interface PMCBFKDGHKCJOIPLHLBNMBGIMIIJHOPANEGM
    {
    }
}
