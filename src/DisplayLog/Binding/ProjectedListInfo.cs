/*
 * Extends a source-list description with what is needed to project its TSrc items into a list of
 * TDst: an owner, the destination list and a per-item conversion function.
 */
namespace DisplayLog.Binding
{
    using DisplayLog.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime;
    using System.Runtime.CompilerServices;

    public class ProjectedListInfo<TSrc, TDst> : SourceListInfo<TSrc>
    {
        /// <summary>
        /// Neither constructor sets Owner, Target or Converter, so each stays null until assigned.
        /// </summary>
        public IListOwner Owner;
        public IList<TDst> Target;
        public Func<TSrc, TDst> Converter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectedListInfo() :
            base()
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
        }

        /// <summary>
        /// Passes an existing source description to the base constructor, while the projection
        /// fields still start null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectedListInfo(SourceListInfo<TSrc> info) :
            base(info)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
        }
    }
}
