using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennoro.Log.Data;

namespace BNALLLCOMGFIIODOPLNLOKPOHBIDHODKAIJN {
    public class LogValueTypeChangedEventArgs : EventArgs {

        /// <summary>
        /// Fields are readonly and assigned once in the constructor, so the event data cannot
        /// change after it is raised.
        /// </summary>
        public readonly LogValueTypeChangedKind Kind;

        public readonly KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG Item;

        public readonly KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD Context;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogValueTypeChangedEventArgs(LogValueTypeChangedKind kind, KPOMIJACMDLIHNJMOKFACJEDIGOMGJIMIGMG item, KFNOLOMBDBLDNIIFGMCHLCDHCBODLMKGLFOD context) {

            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            // Only named members of LogValueTypeChangedKind pass; a cast integer outside the enum,
            // including combined values, is rejected before any field is set, so a half-built
            // instance is never returned.
            if(!Enum.GetValues(typeof(LogValueTypeChangedKind)).Cast<LogValueTypeChangedKind>().Contains(kind)) {
                throw new InvalidEnumArgumentException(DisplayLog.StringTable.Default.Get(80436), (int) kind, typeof(LogValueTypeChangedKind));
            }
            // Both objects are required, so handlers may read Item and Context without null
            // checks.
            if(item == null || context == null) {
                throw new ArgumentNullException();
            }
            Kind = kind;
            Item = item;
            Context = context;
        }
    }
}
