namespace DisplayLog
{
    /// <summary>
    /// Base of the classes that say how many tiles fit on the screen and how far apart they sit.
    /// </summary>
    public abstract class LayoutProviderBase
    {
    }
}
