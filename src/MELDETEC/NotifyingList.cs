using System;
using System.Collections.ObjectModel;

namespace MELDETEC
{
    /// <summary>
    /// A list that tells its listeners of each item added, with the item's position.
    /// </summary>
    public class NotifyingList<T> : Collection<T>
    {
        public event EventHandler<ItemEventArgs<T>> ItemAdded;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            ItemAdded?.Invoke(this, new ItemEventArgs<T>(item, index));
        }
    }
}
