/*
 * Builds one painted material from two scheme colors, so paintedColors needs two entries. Fog
 * bounds come from the grid's tile Z range inset by one on each side: tiles from Z 0 to 10 give
 * fog 1 to 9.
 */
using UnityEngine;

public class WormThemeMaterials : ThemeMaterials
{
    protected override void InitPaintedMaterials()
    {
        Material paintedMaterial = new Material(templatePaintedTileMaterial);
        paintedMaterial.SetColor("_Color2", colorScheme.paintedColors[0]);
        paintedMaterial.SetColor("_Color1", colorScheme.paintedColors[1]);

        float fogStart = UnitySingleton<GridHelper>.GetInstance.MinTileZ + 1;
        float fogEnd = UnitySingleton<GridHelper>.GetInstance.MaxTileZ - 1;

        paintedMaterial.SetFloat("_FogStart", fogStart);
        paintedMaterial.SetFloat("_FogEnd", fogEnd);

        paintedTileMaterials.Add(paintedMaterial);
    }
}
