namespace QUAREREX
{
    /// <summary>
    /// Finds the file that belongs with a given path.
    /// </summary>
    public interface IPathResolver
    {
        string ResolvePath(string path);
    }
}
