/*
 * Listens for PurchaseManager's remove-ads event and calls UpdateUI at Start and on each event.
 * UpdateUI has an empty body.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class UPurchaser : MonoBehaviour
{
    public Button removeAdsButton;

    PurchaseManager _purchaseManager;
    PlayerAccount _playerAccount;

    // Start is called before the first frame update
    void Start()
    {
        _playerAccount = UnitySingleton<PlayerAccount>.GetOrCreateInstance;
        _purchaseManager = UnitySingleton<PurchaseManager>.GetInstance;
        _purchaseManager.onRemoveAdsEvent.AddListener(UpdateUI);

        UpdateUI();
    }

    void OnDestroy()
    {
        // Removing the listener stops the manager from calling this component after it is
        // destroyed.
        _purchaseManager.onRemoveAdsEvent.RemoveListener(UpdateUI);
    }

    void UpdateUI()
    {
    }
}
