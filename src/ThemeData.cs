/*
 * Editor-created asset bundling one theme's color scheme source, prefabs, material manager and
 * victory or paint effect flags.
 */
using UnityEngine;


[CreateAssetMenu(fileName = "Data", menuName = "Theme", order = 1)]
public class ThemeData : ScriptableObject
{
	public ColorSchemeManager ColorSchemeManager;

	[Header("Prefabs")]
	public Player playerViewPrefab;
	public Tile tilePrefab;

	[Header("Materials")]

	public ThemeMaterials themeMaterialManagerPrefab;
	/// <summary>
	/// Values saved under the old field name VictorySwapColorEnabled still load into this field.
	/// </summary>
	[UnityEngine.Serialization.FormerlySerializedAs("VictorySwapColorEnabled")]
	public bool MultipleFloorColors = true;
	[Header("VFX")]
	public bool UseDefaultVictoryParticles = true; 
	public bool UseSpriteMaskOnVictory;
	public GameObject[] victoryEffectPrefabs;
	public bool VictoryColorAnimation; 
	public bool PlayPaintAnimation = true; 

	/// <summary>
	/// Assets saved with themeName keep their value here.
	/// </summary>
	[UnityEngine.Serialization.FormerlySerializedAs("themeName")]
	public string id = "New MyScriptableObject";
}
