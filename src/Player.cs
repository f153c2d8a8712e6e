/// <summary>
/// Marker singleton for the player object; it adds no members.
/// </summary>
public class Player : UnitySingleton<Player>
{
}
