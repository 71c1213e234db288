namespace QUAREREX
{
    /// <summary>
    /// The model of a multi-log view.
    /// </summary>
    public class MultiLogModel
    {
    }
}
