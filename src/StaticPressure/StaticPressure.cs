namespace StaticPressure
{
    /// <summary>
    /// What a static-pressure calculation starts from.
    /// </summary>
    public class StaticPressureInput
    {
    }

    /// <summary>
    /// What a static-pressure calculation gives.
    /// </summary>
    public class StaticPressureResult
    {
    }
}
