namespace Fennoro.Mvp
{
    /// <summary>
    /// The kind of graph an option stands for.
    /// </summary>
    public enum GraphType
    {
    }
}
