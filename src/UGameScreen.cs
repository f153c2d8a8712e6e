/*
 * Manages a skip-level button backed by a rewarded video. The button is hidden at Start and shown
 * whenever a rewarded ad is ready (in the editor, always), and hidden when PSDK reports no ad. A
 * rewarded close ends the level through WorldManager.WinGame; an unrewarded close shows the button
 * again. After a level end or a reward, later ready events no longer reveal it. An rvImpression
 * analytics event is logged once per showing of the button.
 */
using System.Collections.Generic;
using TabTale.Plugins.PSDK;
using UnityEngine;
using UnityEngine.UI;

public class UGameScreen : MonoBehaviour
{
    public float skipButtonActivationDelay = 25f;
    public Button skipButton;
    public GameObject root;

    /// <summary>
    /// Cleared at level end or after a reward, which makes ActivateSkipButton do nothing.
    /// </summary>
    private bool _canUseSkipButton = true;
    private PsdkEventSystem psdkEventSystem;

    // Start is called before the first frame update
    void Start()
    {
        DisableSkipButton();

        if (PSDKMgr.Instance.GetRewardedAdsService() != null && PSDKMgr.Instance.GetRewardedAdsService().IsAdReady())
        {
            ActivateSkipButton();
        }

        psdkEventSystem = PsdkSingleton<PsdkEventSystem>.Instance;
        // These three subscriptions are removed in OnDestroy so the handlers stop firing on a
        // destroyed screen.
        psdkEventSystem.onRewardedAdIsReadyEvent += ActivateSkipButton;
        psdkEventSystem.onRewardedAdIsNotReadyEvent += DisableSkipButton;
        psdkEventSystem.onRewardedAdDidClosedWithResultEvent += OnRewardedAdClosed;
        
        if (Application.isEditor)
        {
            ActivateSkipButton();
        }
        
        skipButton.onClick.AddListener(OnSkipButtonClick);
        
        UnitySingleton<WorldManager>.GetInstance.OnLevelEndEvent.AddListener(OnGameWin);
    }

    void OnDestroy()
    {
        psdkEventSystem.onRewardedAdIsReadyEvent -= ActivateSkipButton;
        psdkEventSystem.onRewardedAdIsNotReadyEvent -= DisableSkipButton;
        psdkEventSystem.onRewardedAdDidClosedWithResultEvent -= OnRewardedAdClosed;
    }

    void OnGameWin(bool isWin)
    {
        // Either outcome of the level end hides the button for good.
        _canUseSkipButton = false;
        DisableSkipButton();
    }

    void OnSkipButtonClick()
    {
        if (PSDKMgr.Instance.GetRewardedAdsService() != null && PSDKMgr.Instance.GetRewardedAdsService().IsAdReady())
        {
            if (PSDKMgr.Instance.GetRewardedAdsService().ShowAd())
            {
                DisableSkipButton();
            }
            else
            {
                Debug.LogError("UGameScreen:: OnSkipButtonClick: clicked but failed to show");
            }
        }
        else
        {
            Debug.LogError("UGameScreen:: OnSkipButtonClick: clicked but ad was not ready");
        }
        
        if (Application.isEditor)
        {
            // In the editor no real ad plays, so a rewarded close is simulated, which wins the
            // level.
            OnRewardedAdClosed(true);
        }
    }

    void OnRewardedAdClosed(bool shouldReward)
    {
        Debug.Log("UGameScreen:: OnRewardedAdClosed: " + shouldReward);
        
        if (shouldReward)
        {
            WorldManager worldManager = UnitySingleton<WorldManager>.GetInstance;
            worldManager.WinGame();
            _canUseSkipButton = false;
        }
        else
        {
            // A skipped or unrewarded ad offers the button again, unless the level already ended.
            ActivateSkipButton();
        }
    }

    /// <summary>
    /// Set on the first activation so repeated ready events log one impression; DisableSkipButton
    /// clears it, so the next showing logs again.
    /// </summary>
    private bool _rvImpressionSent = false;
    void ActivateSkipButton()
    {
        if (_canUseSkipButton)
        {
            skipButton.gameObject.SetActive(true);

            if (!_rvImpressionSent && PSDKMgr.Instance.GetAnalyticsService() != null)
            {
                var eventData = new Dictionary<string, object>() {
                    {"location", "run"},
                    {"rvAvailable", 1},
                    {"rvType", "skip"}
                };
                PSDKMgr.Instance.GetAnalyticsService().LogEvent(4, "rvImpression", eventData, false);
            }

            _rvImpressionSent = true;
        }
    }

    void DisableSkipButton()
    {
        skipButton.gameObject.SetActive(false);
        _rvImpressionSent = false;
    }
}
