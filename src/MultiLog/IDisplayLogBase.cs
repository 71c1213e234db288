/*
 * Declares contracts for panels that graph detector logs: one exposes a single log, its graph,
 * stacked line graphs and a selected detector, each with change events; the other exposes a
 * settable multi-log graph model.
 */
#region Using Directives

using DisplayFramework;
using DisplayLogCore;
using GraphHosting;
using GraphModel;
using Fennoro.Components.Graphing;
using LogModel;
using System;
using System.Diagnostics.CodeAnalysis;

#endregion //Using Directives

namespace MultiLog
{
    #region Multi Log Display Interfaces
    public interface ILogDisplay : IDisplay, IDisplayPanel, IDisposable
    {
        LogGraph Graph { get; }

        DetectorLog Log { get; set; }
        event EventHandler LogChanged;

        Detector SelectedDetector { get; set; }
        string SelectedDetectorName { get; }

        IStackedLineGraphControl Graphs { get; }

        event EventHandler SelectedDetectorChanged;

        ResponseTestTime LogTime { get; }

        /// <summary>
        /// The attribute only silences the CA1030 analyzer warning for Initialize and changes no
        /// behaviour.
        /// </summary>
        [SuppressMessage("Design", "CA1030:Use events where appropriate")]
        void Initialize(
            ResponseTestTime LogTime_In,
            MultiLogGraphControl MultiLogGraph_In,
            ILogDisplay SelectedDetector_In);
    };

    public interface IMultiLogGraphDisplay : IDisplay, IGraphHost, IDisposable, IDisplayPanel
    {
        /// <summary>
        /// The interface alone does not require raising MultiLogGraphChanged when this setter runs.
        /// </summary>
        MultiLogGraphModel MultiLogGraph { get; set; }
        event EventHandler MultiLogGraphChanged;

        LogGraph Graph { get; }
    };
    #endregion //Multi Log Display Interfaces
}
