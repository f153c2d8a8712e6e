using UnityEngine;

/// <summary>
/// Announces each slide of the player from one tile to another.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public TemplateEvent<Tile, Tile, EDirection> onPlayerMovementStartedEvent = new TemplateEvent<Tile, Tile, EDirection>();
    public TemplateEvent<Tile, Tile> onPlayerMovementEndedEvent = new TemplateEvent<Tile, Tile>();
}
