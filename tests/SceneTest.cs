using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene and builds the objects that a job's scene would hold.
/// </summary>
public abstract class SceneTest
{
    protected static readonly Color Red = new Color(1, 0, 0), Green = new Color(0, 1, 0), Blue = new Color(0, 0, 1), White = new Color(1, 1, 1);

    protected SceneTest()
    {
        Engine.Clear();
    }

    protected static T Add<T>() where T : Component
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    protected static LevelColorScheme Scheme(Color ball, Color particles, params Color[] painted)
    {
        return new LevelColorScheme { BallColor = ball, ParticlesColor = particles, paintedColors = painted.ToList() };
    }

    /// <summary>
    /// The account at the level, and the world with a theme whose colour schemes are given.
    /// </summary>
    protected static WorldManager World(int level, LevelColorScheme[] firstSchemes = null, LevelColorScheme[] loopSchemes = null)
    {
        Add<PlayerAccount>().CurrentLevel.Value = level;
        var schemes = Add<ColorSchemeManager>();
        schemes.firstColorSchemes = firstSchemes ?? new[] { Scheme(Red, Green, Blue, White) };
        schemes.loopColorSchemes = loopSchemes ?? new[] { Scheme(Blue, White, Red, Green) };
        var theme = ScriptableObject.CreateInstance<ThemeData>();
        theme.ColorSchemeManager = schemes;
        Add<DataManager>().CurrentTheme = theme;
        return Add<WorldManager>();
    }
}
