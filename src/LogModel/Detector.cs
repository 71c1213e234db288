namespace LogModel
{
    /// <summary>
    /// A detector of a MIP probe: its channel number (1 to 4), its name and the unit it reads in.
    /// </summary>
    public class Detector
    {
        public Detector(int number, string name, string unit)
        {
            Number = number;
            Name = name;
            Unit = unit;
        }

        public int Number { get; }
        public string Name { get; }
        public string Unit { get; }
    }
}
