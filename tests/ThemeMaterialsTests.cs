/*
 * Checks how theme materials read the world's colour scheme on start. Ball and particle colours
 * come from the scheme. Each theme subclass builds its painted tile materials from the scheme's
 * painted colours in its own way.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ThemeMaterialsTests : SceneTest
{
    /// <summary>
    /// The scheme's painted colours are Blue then White; the base theme uses only the first.
    /// </summary>
    static T Build<T>() where T : ThemeMaterials
    {
        World(0, new[] { Scheme(Red, Green, Blue, White) });
        Add<Grid>();
        var materials = Add<T>();
        materials.paintedTileMaterials = new List<Material>();
        return materials;
    }

    [Fact]
    public void TheBaseThemeSetsItsColoursAndOnePaintedMaterialBeforeItsInitEvent()
    {
        var materials = Build<ThemeMaterials>();
        int paintedAtInit = -1;
        // Counts the painted materials when initEvent fires, which shows they exist before
        // listeners run.
        materials.initEvent.AddListener(() => paintedAtInit = materials.paintedTileMaterials.Count);

        Engine.Step(0.1f);

        Assert.Equal(Red, materials.BallColor);
        Assert.Equal(Green, materials.ParticlesColor);
        Assert.Equal(Blue, Assert.Single(materials.paintedTileMaterials).GetColor("_Color"));
        Assert.Equal(1, paintedAtInit);
        Assert.NotNull(materials.BlockTileMaterialLight);
    }

    [Fact]
    public void DiscoMakesOnePaintedMaterialPerColourInOrder()
    {
        var materials = Build<DiscoThemeMaterials>();
        Engine.Step(0.1f);

        Assert.Equal(new[] { Blue, White }, materials.paintedTileMaterials.ConvertAll(m => m.GetColor("_Color")));
    }

    [Fact]
    public void WormSwapsTheFirstTwoColoursAndFogsOneUnitInsideTheTiles()
    {
        var materials = Build<WormThemeMaterials>();
        Add<GridHelper>();
        // Tiles at z 20, 0 and 5 span 0 to 20 in depth. Fog starts one unit inside at 1 and ends
        // one unit inside at 19.
        foreach (var z in new[] { 20f, 0f, 5f }) Add<Tile>().transform.position = new Vector3(0, 0, z);
        Engine.Step(0.1f);

        var painted = Assert.Single(materials.paintedTileMaterials);
        Assert.Equal(Blue, painted.GetColor("_Color2"));
        Assert.Equal(White, painted.GetColor("_Color1"));
        Assert.Equal(1f, painted.GetFloat("_FogStart"));
        Assert.Equal(19f, painted.GetFloat("_FogEnd"));
    }
}
