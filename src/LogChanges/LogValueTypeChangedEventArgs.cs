/*
 * Event data that says what kind of change hit a log data source, and in which series. The
 * constructor checks its arguments before any field is set, so an instance always holds a declared
 * kind and two non-null references.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;
using DataModel;

namespace LogChanges {
    public class LogValueTypeChangedEventArgs : EventArgs {

        public readonly LogValueTypeChangedKind Kind;

        public readonly ILogDataSource Item;

        public readonly ISeriesData Context;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogValueTypeChangedEventArgs(LogValueTypeChangedKind kind, ILogDataSource item, ISeriesData context) {

            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            // A cast can give the enum any integer, such as (LogValueTypeChangedKind)99, which is
            // not among GetValues. Such a value throws with its raw number.
            if(!Enum.GetValues(typeof(LogValueTypeChangedKind)).Cast<LogValueTypeChangedKind>().Contains(kind)) {
                throw new InvalidEnumArgumentException(DisplayLog.StringTable.Default.Get(80436), (int) kind, typeof(LogValueTypeChangedKind));
            }
            // The exception names no parameter, so it does not say which of the two was null.
            if(item == null || context == null) {
                throw new ArgumentNullException();
            }
            Kind = kind;
            Item = item;
            Context = context;
        }
    }
}
