namespace Export
{
    /// <summary>
    /// Something that can be exported to a file.
    /// </summary>
    public interface IExportable
    {
    }

    /// <summary>
    /// Something that can be imported from a file.
    /// </summary>
    public interface IImportable
    {
    }
}
