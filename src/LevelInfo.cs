/// <summary>
/// Per-level data that WorldManager builds anew on each LevelInfo read.
/// </summary>
public class LevelInfo
{
    public int NumHuman;
    public LevelColorScheme TargetColorScheme;
}
