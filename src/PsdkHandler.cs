using TabTale.Plugins.PSDK;

public class PsdkHandler : UnitySingleton<PsdkHandler>
{
    /// <summary>
    /// True when the PSDK had something open and closed it.
    /// </summary>
    public bool OnBackPressed()
    {
        return PSDKMgr.Instance.OnBackPressed();
    }
}
