namespace InetProcs;

/// <summary>
/// Holds the choice made in the start-up terms dialog, FrmToULic.
/// </summary>
public static class ClsInetProcsMain
{
    public static bool blToUAccepted;
}
