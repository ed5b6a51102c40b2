/// <summary>
/// Holds the chosen game mode in one lazily made static instance, which outlives scene loads.
/// </summary>
public class ModeInfo
{
    static ModeInfo single;
    public NowGameMode gameMode;

    public static ModeInfo GetSington()
    {
        if (single == null)
            single = new ModeInfo();
        return single;
    }
}
