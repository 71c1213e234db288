namespace Fennoro.Log.Data
{
    /// <summary>
    /// How a value type of a log changed.
    /// </summary>
    public enum LogValueTypeChangedKind
    {
        Added,
        Removed,
        Changed,
    }
}
