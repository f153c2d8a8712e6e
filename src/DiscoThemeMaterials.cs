/*
 * Creates one painted-tile material per scheme color by copying the template and setting its
 * _Color.
 */
using UnityEngine;

public class DiscoThemeMaterials : ThemeMaterials
{
	protected override void InitPaintedMaterials()
	{
		foreach (var color in colorScheme.paintedColors)
		{
			var material = new Material(templatePaintedTileMaterial);
			material.SetColor("_Color", color);
			paintedTileMaterials.Add(material);
		}
	}
}
