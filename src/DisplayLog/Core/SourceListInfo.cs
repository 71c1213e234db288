using System.Collections.Generic;

namespace DisplayLog.Core
{
    /// <summary>
    /// Describes the source list of a binding.
    /// </summary>
    public class SourceListInfo<TSrc>
    {
        public IList<TSrc> Source;

        public SourceListInfo()
        {
        }

        /// <summary>
        /// Copies the description; both then refer to the same source list.
        /// </summary>
        public SourceListInfo(SourceListInfo<TSrc> info)
        {
            Source = info.Source;
        }
    }

    /// <summary>
    /// The owner of a bound list.
    /// </summary>
    public interface IListOwner
    {
    }
}
