/*
 * A grid tile component carrying its integer X and Y coordinates.
 */
using UnityEngine;

public class Tile : MonoBehaviour
{
    public int X;
    public int Y;
}
