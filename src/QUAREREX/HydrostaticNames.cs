using System.Collections.Generic;
using DataModel;
using Fennoro.Log.Data;
using Fennoro.Log.Graph;

namespace QUAREREX
{
    /// <summary>
    /// The current unit system (UnitSettings.GetCurrentUnit).
    /// </summary>
    public static class GKIPKMBJHBMDKHCDEHPGADPPLEKANNMMMBHF
    {
        public static UnitSystem NDKEHGHMAAMGIJELOBGCDDAKNANAOECMODPP() => UnitSettings.GetCurrentUnit();
    }

    /// <summary>
    /// The methods of the hydrostatic services under the names the MIP/HPT and OIP/HPT files
    /// call them by.
    /// </summary>
    public static class HydrostaticNames
    {
        public static IDissipationLog HHDNGPGKIIPCGHCNHAFCAOFEMCHCMDPICLEL(this IPsiTableRepository repository, string path, ILog log, UnitSystem unitSystem) => repository.LoadDissipationLog(path, log, unitSystem);

        public static IList<SwlPoint> KLHGFBOEBHEIOJFELDIEDNAOLGBBPGEINGKM(this IHydrostaticData data) => data.GetManualSwlPoints();

        public static void ILAMLJFDHFKLPMJBCCNDKLIFKDOEGCLDGMBD(this IHydrostaticChartStore store, IStaticPressureOverlayGraph graph) => store.RegisterGraph(graph);
    }
}
