// The example host: it builds the game scene as the editor's scene file would, runs its frames on
// the engine stand-in, presses Escape and ends when the back-button handler quits.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using TabTale.Plugins.PSDK;

// Each call makes a named GameObject with one component; the object is active, so Awake runs
// inside AddComponent and every UnitySingleton registers itself at once, while Start waits for the
// first Engine.Step, after the fields below are set.
static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

static LevelColorScheme Scheme(Color ball, Color particles, params Color[] painted) =>
    new LevelColorScheme { BallColor = ball, ParticlesColor = particles, paintedColors = painted.ToList() };

// Managers
Add<PlayerAccount>("PlayerAccount");
Add<GameConfig>("GameConfig");
var colorSchemes = Add<ColorSchemeManager>("ColorSchemeManager");
colorSchemes.firstColorSchemes = new[] { Scheme(new Color(1, 0.8f, 0), new Color(1, 1, 1), new Color(0.9f, 0.2f, 0.6f), new Color(0.3f, 0.2f, 0.9f)) };
colorSchemes.loopColorSchemes = new[] { Scheme(new Color(0, 0.9f, 0.9f), new Color(0.5f, 1, 0.5f), new Color(1, 0.5f, 0), new Color(0.2f, 0.7f, 0.2f)) };
var disco = ScriptableObject.CreateInstance<ThemeData>();
disco.id = "Disco";
disco.ColorSchemeManager = colorSchemes;
// WorldManager.LevelInfo reaches the colour schemes through DataManager's CurrentTheme, so the
// theme must carry the manager before any frame runs.
Add<DataManager>("DataManager").CurrentTheme = disco;
Add<WorldManager>("WorldManager");
Add<GamePointsManager>("GamePointsManager");
Add<PurchaseManager>("PurchaseManager");
Add<PsdkHandler>("PsdkHandler");

// Grid and theme materials
for (int i = 0; i < 3; i++)
{
    var tile = Add<Tile>("Tile");
    tile.X = i;
    // Tiles sit at z 0, 2 and 4, so GridHelper reports MinTileZ 0 and MaxTileZ 4.
    tile.transform.position = new Vector3(i, 0, 2 * i);
}
Add<Grid>("Grid");
Add<GridHelper>("GridHelper");
var materials = Add<DiscoThemeMaterials>("DiscoThemeMaterials");
// Both template fields are non-public, so reflection fills each with an empty Material named after
// the field; a wrong name makes GetField return null and SetValue throw.
foreach (var template in new[] { "templateBlockTileLightMaterial", "templatePaintedTileMaterial" })
    typeof(ThemeMaterials).GetField(template, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(materials, new Material { name = template });
materials.paintedTileMaterials = new List<Material>();

// Player
var player = Add<Player>("Player");
var playerController = player.gameObject.AddComponent<PlayerController>();
var ballView = player.gameObject.AddComponent<DiscoBallView>();
ballView.playerController = playerController;
ballView.animator = player.gameObject.AddComponent<Animator>();
ballView.scaleTarget = new GameObject("Scale").transform;
ballView.rotationTarget = new GameObject("Rotation").transform;
// The chained assignment makes both targets children of the player, so destroying the player takes
// them along.
ballView.scaleTarget.parent = ballView.rotationTarget.parent = player.transform;
ballView.VelocityStretch = 0.05f;

// UI
var levelLabel = Add<UCurrentLevel>("CurrentLevel");
levelLabel.scoreText = levelLabel.gameObject.AddComponent<Text>();
var levels = Add<UScore>("Score");
levels.levelCurrent = Add<Text>("LevelCurrent");
levels.levelNext = Add<Text>("LevelNext");
var points = Add<UGamePoints>("GamePoints");
points.targetText = points.gameObject.AddComponent<Text>();
points.pointsSpawnAnchor = points.transform;
var tutorial = Add<UTutorial>("Tutorial");
tutorial.tutorialRoot = new GameObject("TutorialHint");
var gameScreen = Add<UGameScreen>("GameScreen");
gameScreen.root = gameScreen.gameObject;
gameScreen.skipButton = Add<Button>("SkipButton");
Add<UBackButtonHandler>("BackButtonHandler").animatedPopups = new UAnimatedPopup[0];

void Show(int frame) => Console.WriteLine(
    $"frame {frame}: \"{levelLabel.scoreText.text}\", levels {levels.levelCurrent.text} > {levels.levelNext.text}, points {points.targetText.text}, " +
    $"tutorial hint {(tutorial.tutorialRoot.activeSelf ? "shown" : "hidden")}, skip button {(gameScreen.skipButton.gameObject.activeSelf ? "shown" : "hidden")}");

// At the 1/60 step below, 600 frames bound the run at ten seconds of game time if nothing quits.
const int maxFrames = 600;
int frame = 0;
while (!Engine.QuitRequested && frame < maxFrames)
{
    Engine.Step(1f / 60);
    frame++;
    // Runs once, after frame 1's Step, so every Start and the first Update have already run.
    if (frame == 1)
    {
        Show(frame);
        Console.WriteLine($"materials: ball {materials.BallColor}, particles {materials.ParticlesColor}, painted " +
            string.Join(" ", materials.paintedTileMaterials.Select(m => m.GetColor("_Color"))));
        Console.WriteLine("a rewarded ad arrives");
        // AdArrives raises the ready event synchronously, so the second Show already reflects any
        // listener's reaction.
        PSDKMgr.Instance.GetRewardedAdsService().AdArrives();
        Show(frame);
        Console.WriteLine("pressing Escape");
        // Escape is only queued: GetKeyDown sees it during frame 2's Step, and it is gone from
        // frame 3.
        Engine.PressKey(KeyCode.Escape);
    }
}
Console.WriteLine(Engine.QuitRequested ? $"quit after {frame} frames" : $"stopped after {frame} frames");
