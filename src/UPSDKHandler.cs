/*
 * Singleton holding scene references to PSDK-related menu buttons and the alert dialog; it has no
 * behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using PSDK = TabTale.Plugins.PSDK.PSDKMgr;
using TabTale.Plugins.PSDK;

public class UPSDKHandler : UnitySingleton<UPSDKHandler>
{
    public GameObject moreAppsButton;
    public GameObject noAdsButton;
    public GameObject privacySettingsButton;
    public GameObject restorePurchasesButton;
    public UAlert alertDialog;
}
