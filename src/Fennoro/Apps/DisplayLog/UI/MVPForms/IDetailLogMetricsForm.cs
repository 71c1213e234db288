/*
 * Contract for a form that shows stacked log metric graphs; a caller supplies graph callbacks and
 * zoom or scale commands through Initialize.
 */
namespace Fennoro.Apps.DisplayLog.UI.MVPForms {
    using Fennoro.Apps.DisplayLog.Analysis.UI.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public interface IDetailLogMetricsForm : IStackedGraphView, IView, IDisposable {
        string LogName { get; set; }

        IList<IViewCommand> ViewCommands { get; }

        /// <summary>
        /// The context menu callback builds menu options from the clicked GraphContext, and the
        /// click callback returns a bool for it.
        /// </summary>
        void Initialize(
            Func<GraphContext, IEnumerable<MenuItemOption>> graphContextMenuHandler,
            Func<GraphContext, bool> graphClickedHandler,
            IViewCommand miScaleSelectedTime,
            IViewCommand miZoomIn,
            IViewCommand miZoomOut);

        /// <summary>
        /// Key-down and key-up arrow handling are passed separately.
        /// </summary>
        void InitArrowCommands( Func<Keys, bool> ProcessArrowKeyDown, Func<Keys, bool> ProcessArrowKeyUp );

        event EventHandler ElevationButtonClicked;

        event EventHandler ElevationModeChanged;
    }
}
