/*
 * Event data that carries one item, its position and an enumerable of items, all set by a
 * constructor and read back through getter-only properties, so a handler sees exactly what the
 * raiser passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA;
using System.Runtime.CompilerServices;

namespace DisplayLog.Events
{
    public class ItemEventArgs : EventArgs
    {
        private object item;

        private int index;

        private IEnumerable items;

        /// <summary>
        /// Chains to the main constructor with a null item, index -1 and a null collection, so
        /// Index reads -1 when no position was given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemEventArgs() : this(null, -1, null)
        {
            IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
        }

        /// <summary>
        /// No argument is checked: null item or items and any index, negative included, are stored
        /// as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemEventArgs(object item, int index, IEnumerable items)
        {
            IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            this.item = item;
            this.index = index;
            this.items = items;
        }

        public object Item
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.item;
            }
        }

        public int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.index;
            }
        }

        /// <summary>
        /// Returns the same reference that was passed in, so later changes to that collection show
        /// through here.
        /// </summary>
        public IEnumerable Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.items;
            }
        }
    }
}
