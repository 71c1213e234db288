/*
 * Bundles two input log row lists and one output row list into a single object, keeping the list
 * references exactly as the caller passed them.
 */
using System.Collections.Generic;
using ItemModel = Fennoro.Log.Data.FloatRow;
using System.Runtime.CompilerServices;
namespace Fennoro.Apps.DisplayLog.LogMerge
{
    /// <summary>
    /// 持有 dataTable 參照
    /// </summary>
    public class MergeDataTablesObject
    {
        /// <summary>
        /// Stores each argument with no null check or copy, so later changes made through the
        /// caller's lists are visible here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MergeDataTablesObject(IList<ItemModel> log1, IList<ItemModel> log2, IList<ItemModel> output)
        {
            this.Log1Data = log1;
            this.Log2Data = log2;
            this.OutputData = output;
        }

        /// <summary>
        /// The private setters are only called in the constructor, so the references stay fixed
        /// while list contents can still change.
        /// </summary>
        public IList<ItemModel> Log1Data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public IList<ItemModel> Log2Data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public IList<ItemModel> OutputData { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
    };
}
