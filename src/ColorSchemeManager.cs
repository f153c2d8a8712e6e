using UnityEngine;
using System;

public class ColorSchemeManager : MonoBehaviour
{
	[Header("Colors")]
	public LevelColorScheme[] firstColorSchemes; // All main sets for each level
	public LevelColorScheme[] loopColorSchemes; // Sets picked at random once the main sets run out

	public LevelColorScheme GetColorScheme(int level)
	{
		// Seeding with the level number makes the same level always get the same loop scheme.
		var random = new System.Random(level);
		// Levels past the fixed list fall through to the loop list.
		if (level < firstColorSchemes.Length)
		{
			return firstColorSchemes[level];
		}
		return loopColorSchemes.GetRandomElement(random);
	}
}
