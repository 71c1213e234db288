namespace Fennoro.Log.Data
{
    /// <summary>
    /// The columns of log data. Depths are in feet, cdepth in metres, pressures in psi,
    /// velocities in feet a second.
    /// </summary>
    public enum ColumnType
    {
        Depth,
        cdepth,
        RCOND,
        zLogHPT,
        Pressure,
        Flow,
        Detector1,
        Detector2,
        Detector3,
        Detector4,
        Fluorescence,
        Dissipation_Time_Index,
        TestDepth,
        MeasuredDepth,
        McShearVelocity,
        CalculatedVelocity,
    }
}
