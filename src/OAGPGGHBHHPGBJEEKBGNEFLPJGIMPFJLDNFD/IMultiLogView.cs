using System;

namespace OAGPGGHBHHPGBJEEKBGNEFLPJGIMPFJLDNFD
{
    public interface IMultiLogView : NNLHNGMMECMOHMKJPJLEDHEGKMLACJNCGICM.FIDEFGHCHGMGCIGOJJIFPIJBFGANKLIIFBBK, GIEAFBIIGMPOFFBHKLKDOLDCOLFAMHOOCBFO, IDisposable, NNLHNGMMECMOHMKJPJLEDHEGKMLACJNCGICM.PMCBFKDGHKCJOIPLHLBNMBGIMIIJHOPANEGM
    {
        /// <summary>
        /// Returns an IMultiLogView, so setup can be chained in a single expression.
        /// </summary>
        IMultiLogView Initialize(ADABGPLGNJIODIGAHOBPLCENIBBGLNMNOBCJ.DHJDOFBPPAFKPPHOFDHIANMJJHBNBMCJKEJD settings);

        QUAREREX.HIHBHGPGGPLMDIJIDCEKLLGJFJMJBBBAOFCO MultiLog { get; }

        /// <summary>
        /// Raised when MultiLog changes; read MultiLog again rather than keeping an earlier value.
        /// </summary>
        event EventHandler MultiLogChanged;

        JIGBPENCCAMBMLJEEMBIEKBALJHGLBKKDGBH AddLogsPresenter { get; }
    }
}
