using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fennoro.Log.Data.Seismic;

namespace Fennoro.Apps.DisplayLog.Seismic
{
    /// <summary>
    /// Chooses the series a seismic report is printed for and its sections, and writes the
    /// choice into the report on Apply.
    /// </summary>
    public class SeismicPrintDocPropertiesEditor : UserControl
    {
        private readonly ISeismicPrintDocument document;
        private readonly ShearWaveArrivalSeriesCollection series;
        private readonly ComboBox seriesBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 8), Width = 220 };
        private readonly CheckBox graph = new CheckBox { Text = "Velocity graph", Location = new Point(8, 40), Width = 220 };
        private readonly CheckBox table = new CheckBox { Text = "Velocity table", Location = new Point(8, 66), Width = 220 };
        private readonly CheckBox waves = new CheckBox { Text = "Shear waves", Location = new Point(8, 92), Width = 220 };

        public SeismicPrintDocPropertiesEditor(IReferenceLog referenceLog, ISeismicPrintDocument document)
        {
            this.document = document;
            series = ((ISeismicLog)referenceLog).ArrivalSeriesCollection;
            Size = new Size(240, 124);
            seriesBox.Items.AddRange(series.Select(s => (object)s.Name).ToArray());
            seriesBox.SelectedIndex = document.SelectedPointCollection == null ? (series.Count > 0 ? 0 : -1) : series.IndexOf(document.SelectedPointCollection);
            // A report not yet set up prints every section.
            bool fresh = document.SelectedPointCollection == null;
            graph.Checked = fresh || document.PrintVelocityGraph;
            table.Checked = fresh || document.PrintVelocityTable;
            waves.Checked = fresh || document.PrintShearWaves;
            Controls.AddRange(new Control[] { seriesBox, graph, table, waves });
        }

        /// <summary>
        /// Whether a series is chosen; a report prints only for one.
        /// </summary>
        public bool SeriesChosen => seriesBox.SelectedIndex >= 0;

        public void Apply()
        {
            document.SelectedPointCollection = seriesBox.SelectedIndex < 0 ? null : series[seriesBox.SelectedIndex];
            document.PrintVelocityGraph = graph.Checked;
            document.PrintVelocityTable = table.Checked;
            document.PrintShearWaves = waves.Checked;
        }
    }
}
