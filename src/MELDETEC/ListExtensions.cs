/*
 * AddItems appends a sequence to a NotifyingList one item at a time, so listeners get an ItemAdded
 * event for each item. ItemEventArgs carries the added item and its index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace MELDETEC
{
	public static class ListExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NotifyingList<T> AddItems<T>(this NotifyingList<T> list, IEnumerable<T> items)
        {
            // Each Add goes through InsertItem, so the events fire in sequence order. If a handler
            // throws, the items added before it, and the item being added, stay in the list.
            foreach (T item in items)
            {
                list.Add(item);
            }
            // Returns the same list so that calls can be chained.
            return list;
        }
    }
	
	/// <summary>
	/// Item and index are set only in the constructor, through private setters. Add inserts at
	/// Count, so adding to a list of 3 gives index 3; later inserts can shift that position.
	/// </summary>
	public class ItemEventArgs<T> : EventArgs
    {
        private T item;
        private int index;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemEventArgs(T item, int index)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            SetItem(item);
            SetIndex(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetItem()
        {
            return this.item;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetItem(T value)
        {
            this.item = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetIndex()
        {
            return this.index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetIndex(int value)
        {
            this.index = value;
        }

    }
}
