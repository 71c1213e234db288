/*
 * A disposable multi-log view. Initialize takes the view settings and returns the view; the view
 * exposes its multi-log model, a change event and its add-logs presenter.
 */
using System;

namespace MultiLogViews
{
    public interface IMultiLogView : ViewContracts.FIDEFGHCHGMGCIGOJJIFPIJBFGANKLIIFBBK, GIEAFBIIGMPOFFBHKLKDOLDCOLFAMHOOCBFO, IDisposable, ViewContracts.PMCBFKDGHKCJOIPLHLBNMBGIMIIJHOPANEGM
    {
        IMultiLogView Initialize(MultiLogSettings.MultiLogViewSettings settings);

        QUAREREX.MultiLogModel MultiLog { get; }

        event EventHandler MultiLogChanged;

        AddLogsPresenter AddLogsPresenter { get; }
    }
}
