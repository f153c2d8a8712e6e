/*
 * Displays the game points total and spawns floating text for each points award. It subscribes to
 * GamePointsManager's change event and refreshes the label from ActualGamePoints, not from the
 * passed score. For Combo, Fever or Step awards it instantiates the matching prefab under
 * pointsSpawnAnchor and destroys it after ten seconds. Both steps are skipped once WorldManager
 * reports a game failure.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class UGamePoints : MonoBehaviour
{
    public GameObject feverAnimatedTextPrefab;
    public GameObject comboAnimatedTextPrefab;
    public GameObject simpleAnimatedTextPrefab;

    public Transform pointsSpawnAnchor;
    public Text targetText;

    GamePointsManager _gamePointsManager;
    // Start is called before the first frame update
    void Start()
    {
        _gamePointsManager = UnitySingleton<GamePointsManager>.GetInstance;

        _gamePointsManager.OnGamePointsChangedEvent.AddListener(UpdateText);
        
        // The initial call with None fills the label without spawning any text.
        UpdateText(0, GamePointsManager.EGamePointsType.None);
    }

    void UpdateText(int newScore, GamePointsManager.EGamePointsType pointsType)
    {
        WorldManager world = UnitySingleton<WorldManager>.GetInstance;
        if (world.IsGameFailure)
        {
            return;
        }
        
        // Concatenating with string.Empty turns the int total into text.
        targetText.text = _gamePointsManager.ActualGamePoints + string.Empty;

        if (pointsType != GamePointsManager.EGamePointsType.None)
        {
            AnimateText(newScore, pointsType);
        }
    }

    void AnimateText(int newScore, GamePointsManager.EGamePointsType pointsType)
    {
        WorldManager world = UnitySingleton<WorldManager>.GetInstance;
        if (world.IsGameFailure)
        {
            return;
        }
        
        GameObject animatedTextPrefabToSpawn;
        if (pointsType == GamePointsManager.EGamePointsType.Combo)
        {
            animatedTextPrefabToSpawn = comboAnimatedTextPrefab;
        }
        else if (pointsType == GamePointsManager.EGamePointsType.Fever)
        {
            animatedTextPrefabToSpawn = feverAnimatedTextPrefab;
        }
        else if (pointsType == GamePointsManager.EGamePointsType.Step)
        {
            animatedTextPrefabToSpawn = simpleAnimatedTextPrefab;
        }
        else
        {
            // Any other type, including None, spawns nothing.
            return;
        }

        GameObject instantiatedObject = GameObject.Instantiate(animatedTextPrefabToSpawn, pointsSpawnAnchor);
        instantiatedObject.SetActive(true);

        // The local position is zeroed, so the text starts at the anchor's origin.
        instantiatedObject.transform.localPosition = Vector3.zero;
        instantiatedObject.transform.rotation = new Quaternion();
        // The timed destroy removes each spawned text after ten seconds whatever its animation
        // does.
        Destroy(instantiatedObject, 10f);
    }
}
