namespace AJPEJKFCJBCOMFAIBGOFAAOABBFBLMGFENIG
{
    /// <summary>
    /// What a static-pressure calculation starts from (StaticPressure.StaticPressureInput).
    /// </summary>
    public class DFLIGDNFDDPJIJMENDNFHFJEKIPIPGMJIBGA : StaticPressure.StaticPressureInput
    {
    }

    /// <summary>
    /// What a static-pressure calculation gives (StaticPressure.StaticPressureResult).
    /// </summary>
    public class KPEJEJBMFFLKPJDPLAEGHCPMDJDNGCJEPNNG : StaticPressure.StaticPressureResult
    {
    }
}
