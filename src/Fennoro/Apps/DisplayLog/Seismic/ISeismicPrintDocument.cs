using Fennoro.Log.Data.Seismic;

namespace Fennoro.Apps.DisplayLog.Seismic
{
    /// <summary>
    /// A printed seismic report: the series it is printed for and the sections it prints.
    /// </summary>
    public interface ISeismicPrintDocument
    {
        ShearWaveArrivalPointCollection SelectedPointCollection { get; set; }
        bool PrintVelocityGraph { get; set; }
        bool PrintVelocityTable { get; set; }
        bool PrintShearWaves { get; set; }
    }
}
