/*
 * Lowest and highest z among active tiles, scanned on every read; with no tiles both throw.
 */
using System.Linq;

public class GridHelper : UnitySingleton<GridHelper>
{
    public float MinTileZ => FindObjectsOfType<Tile>().Min(tile => tile.transform.position.z);

    public float MaxTileZ => FindObjectsOfType<Tile>().Max(tile => tile.transform.position.z);
}
