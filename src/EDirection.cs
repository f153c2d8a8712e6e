/// <summary>
/// The four movement directions that PlayerController's movement-started event reports.
/// </summary>
public enum EDirection
{
    Up,
    Down,
    Left,
    Right
}
