/*
 * Empty marker interfaces for graph parts; none declares members.
 */
namespace Fennoro.Graph
{
    public interface IGraphViewPort
    {
    }

    public interface IHasElementGenerator
    {
    }

    public interface INameableGraph
    {
    }

    public interface IGraphPart
    {
    }
}
