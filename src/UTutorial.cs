/*
 * Shows the tutorial overlay only on tutorial levels and hides it on the first score change or
 * when the player starts moving. On other levels it is hidden at Start.
 */
using UnityEngine;

public class UTutorial : MonoBehaviour
{
    public GameObject tutorialRoot;
    WorldManager _worldManager;

    // Start is called before the first frame update
    void Start()
    {
        _worldManager = UnitySingleton<WorldManager>.GetInstance;
        if (_worldManager.IsTutorialLevel)
        {
            tutorialRoot.gameObject.SetActive(true);
            _worldManager.scoreChangedEvent.AddListener(Hide);
        }
        else
        {
            Hide();
        }

        // The movement listener is added on every level; Hide only deactivates the overlay, so
        // repeated calls leave it off.
        PlayerController playerController = UnitySingleton<Player>.GetInstance.GetComponent<PlayerController>();
        playerController.onPlayerMovementStartedEvent.AddListener(OnMovementStarted);
    }

    void OnMovementStarted(Tile startTile, Tile endTile, EDirection direction)
    {
        Hide();
    }

    void Hide()
    {
        tutorialRoot.gameObject.SetActive(false);
    }
}
