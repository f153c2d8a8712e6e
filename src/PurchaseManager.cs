/// <summary>
/// Singleton holding only a parameterless event, onRemoveAdsEvent, for its listeners.
/// </summary>
public class PurchaseManager : UnitySingleton<PurchaseManager>
{
    public FireEvent onRemoveAdsEvent = new FireEvent();
}
