/*
 * Binds a single base log to a stacked graph log. Setup through the general base-log entry point
 * is narrowed to a SingleBaseLog, runs the shared base setup first, and then keeps the typed log
 * for this class.
 */
using System;

namespace DisplayLog.Logs
{
    public class SingleStackedGraphLog : StackedGraphLogBase, LogModel.IBaseLog, LogModel.IGraphLog, ISelectableLog, IPrintableLog, Fennoro.Log.Graph.ILogStackedGraph, IDisposable, System.ComponentModel.INotifyPropertyChanged, Export.IExportable, Export.IImportable
    {
        public SingleStackedGraphLog(System.Func<LogModel.IGraphLog, Fennoro.Log.Graph.ILogStackedGraph> logGraphFactory, Fennoro.Log.Graph.ISingleLogStackedGraphSettings settings, LogModel.ILogService logService, Unity.IUnityContainer container) : base(logGraphFactory, settings, logService, container)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
        }

        /// <summary>
        /// Casts to SingleBaseLog, so any other IBaseLog throws InvalidCastException before any
        /// setup runs.
        /// </summary>
        public override StackedGraphLogBase InitBaseLog(LogModel.IBaseLog baseLog)
        {
            return InitSingleLog((SingleBaseLog)baseLog);
        }

        public SingleStackedGraphLog InitSingleLog(SingleBaseLog baseLog)
        {
            base.InitBaseLog(baseLog);
            singleBaseLog = baseLog;
            return this;
        }

        private SingleBaseLog singleBaseLog;
    }
}
