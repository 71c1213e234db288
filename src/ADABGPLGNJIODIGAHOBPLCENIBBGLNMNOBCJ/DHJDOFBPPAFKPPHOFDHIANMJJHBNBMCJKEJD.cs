namespace ADABGPLGNJIODIGAHOBPLCENIBBGLNMNOBCJ
{
    /// <summary>
    /// Settings of a multi-log view.
    /// </summary>
    public class DHJDOFBPPAFKPPHOFDHIANMJJHBNBMCJKEJD
    {
    }
}
