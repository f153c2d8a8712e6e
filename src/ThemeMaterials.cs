/*
 * Builds the level's tile materials from template materials once the Grid singleton fires its init
 * event. InitMaterials reads the color scheme from WorldManager's level info, copies the ball and
 * particle colors, and lets InitPaintedMaterials add painted tile materials. It then copies the
 * block tile template and fires initEvent so that listeners can use the generated materials.
 * Subclasses override InitPaintedMaterials to set other shader properties.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

public class ThemeMaterials : UnitySingleton<ThemeMaterials>
{
    public Color uiColorLight;
    public Color uiColorDark;

    public Color BallColor { get; internal set; }
    public Color ParticlesColor { get; internal set; }

    [Header("Source Materials")]
    [SerializeField, ]
    protected Material templateBlockTileLightMaterial;

    [SerializeField, ]
    protected Material templatePaintedTileMaterial;
    
    
    [Header("Generated")]
    public List<Material> paintedTileMaterials;

    public Material BlockTileMaterialLight;

    public FireEvent initEvent = new FireEvent();

    protected override void OnAwake()
    {
        base.OnAwake();
        
        // Material generation waits until Grid's initEvent fires and does not run here.
        UnitySingleton<Grid>.GetInstance.initEvent.AddListener(InitMaterials);
    }

    protected LevelColorScheme colorScheme { get; set; }

    private void InitMaterials()
    {
        colorScheme = ColorScheme;
        // init ball material
        BallColor = colorScheme.BallColor;

        ParticlesColor = colorScheme.ParticlesColor;

        // init painted tile materials
        InitPaintedMaterials();

        // init block tile
        BlockTileMaterialLight = new Material(templateBlockTileLightMaterial);

        initEvent.Invoke();
    }

    protected virtual void InitPaintedMaterials()
    {
        Material paintedMaterial = new Material(templatePaintedTileMaterial);
        // Only the first scheme color is used, so paintedColors needs at least one entry or the
        // index throws.
        paintedMaterial.SetColor("_Color", colorScheme.paintedColors[0]);
        // Adds to the list without clearing it, so each InitMaterials call appends one more
        // material.
        paintedTileMaterials.Add(paintedMaterial);
    }

    public LevelColorScheme ColorScheme
    {
        get
        {
            WorldManager world = UnitySingleton<WorldManager>.GetInstance;
            return world.LevelInfo.TargetColorScheme;
        }
    }
}
