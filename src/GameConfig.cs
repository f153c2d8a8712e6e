/// <summary>
/// Scene singleton holding tuning values: a paint-animation switch, haptic powers and animation
/// times.
/// </summary>
public class GameConfig : UnitySingleton<GameConfig>
{
    public bool PaintTileAnimationEnabled = true;
    public int PaintTileHapticPower = 1;
    public int CollisionHapticPower = 1;
    public float shrinkAnimTime = 0.2f;
    public float expandAnimTime = 0.2f;
}
