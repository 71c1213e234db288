/*
 * Holds the fixed strings of the printed and exported seismic report: graph and axis titles, CSV
 * column headers, number formats, font names and footer labels. Each text is written exactly as
 * given, so editing a constant changes the report directly. Several headers end in an open
 * parenthesis, and separate ")" constants supply a close, leaving room for a unit between them.
 * The seismic plot's depth axis is built in the same way, as label, " (", unit symbol, ")".
 */
namespace Fennoro.Apps.DisplayLog
{
    /// <summary>
    /// The texts of the printed seismic report.
    /// </summary>
    public static class DisplayText
    {
        public const string VelocityGraphHeader = "Shear Wave Velocity";
        public const string CSVExportVelocityTableHeader = "Shear Wave Velocity Table";
        public const string ShearWaveView = "Shear Waves";

        public const string DepthAxisLabel = "Depth";
        public const string ShearWaveAxisLabel = "Shear Wave Velocity";
        public const string CorrelationValue = "Average Velocity";

        /// <summary>
        /// Column header pieces for CSV export and print. Pieces ending in "(" need one of the ")"
        /// constants after the unit to close them.
        /// </summary>
        public const string CSVExportPrintDepthHeader = "Reference";
        public const string CSVExportDepthHeader = "Depth (";
        public const string CSVExportPrintDistanceHeader = "Probe";
        public const string CSVExportDistanceHeader = "Depth (";
        public const string CSVExportPrintXDistHeader = "Travel";
        public const string CSVExportXDistHeader = "Distance (";
        public const string CSVExportVelocityHeader = "Interval";
        public const string CSVExportPrintVelocityHeader = "Distance (";
        public const string CSVExportPrintTimeHeader = "Arrival";
        public const string CSVExportTimeHeader = "Time (ms)";
        public const string CSVExportPrintTTHeader = "Interval";
        public const string CSVExportTTHeader = "Time (ms)";
        public const string CSVExportPrintXVelHeader = "Interval";
        public const string CSVExportXVelHeader = "Velocity (";
        public const string CSVExportReferenceHeader = ")";
        public const string CSVExportSecond = ")";

        /// <summary>
        /// Every format gives two decimals, so 3.14159 is written as 3.14 and 2 as 2.00.
        /// </summary>
        public const string CSVExportPrintDepthFormat = "{0:0.00}";
        public const string CSVExportDistanceFormat = "{0:0.00}";
        public const string CSVExportVelocityDistanceFormat = "{0:0.00}";
        public const string CSVExportExportDepthFormat = "{0:0.00}";

        /// <summary>
        /// The close for these table headers is the ")" suffix constant that follows them.
        /// </summary>
        public const string VelocityTableAverageWaveVelocityHeader = "Average Shear Wave Velocity (";
        public const string VelocityTableShearWaveSeismicDepthHeader = "Seismic Depth (";
        public const string VelocityTableShearWaveSeismicDepthSuffix = ")";

        /// <summary>
        /// Font family names, kept as strings for building fonts when printing.
        /// </summary>
        public const string DisplayPrintSeriesTypeFont = "Arial";
        public const string FooterParameterFont = "Arial";

        /// <summary>
        /// Labels for the footer fields of the printed report.
        /// </summary>
        public const string FooterCompanyName = "Company";
        public const string FooterProjectID = "Project ID";
        public const string FooterLogFile = "Log File";
        public const string FooterOperator = "Operator";
        public const string FooterClient = "Client";
        public const string FooterWellLocation = "Well Location";
        public const string FooterDate = "Date";
        public const string FooterLocation = "Location";
    }
}
