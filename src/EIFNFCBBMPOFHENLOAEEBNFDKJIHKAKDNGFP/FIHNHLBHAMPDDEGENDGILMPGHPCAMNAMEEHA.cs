namespace EIFNFCBBMPOFHENLOAEEBNFDKJIHKAKDNGFP
{
    /// <summary>
    /// What a strike is paired with in a ValuePair.
    /// </summary>
    public class FIHNHLBHAMPDDEGENDGILMPGHPCAMNAMEEHA
    {
    }
}
