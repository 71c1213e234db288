namespace Fennoro.Log.Data
{
    /// <summary>
    /// The kinds of probe log.
    /// </summary>
    public enum LogType
    {
        EC,
        Mip,
        Hpt,
        MipHpt,
        OpticalEC,
        Oip,
        OipHpt,
        FFDHpt,
    }
}
