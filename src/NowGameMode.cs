/// <summary>
/// The three play modes; ModeSelect sets the chosen one in ModeInfo.
/// </summary>
public enum NowGameMode { FreeMode, LevelMode, SandBoxMode }
