/// <summary>
/// AddPoints adds to the running total, then fires the changed event with only the added amount and
/// kind; listeners reading ActualGamePoints already see the new sum.
/// </summary>
public class GamePointsManager : UnitySingleton<GamePointsManager>
{
    public enum EGamePointsType
    {
        None,
        Step,
        Combo,
        Fever
    }

    public int ActualGamePoints { get; private set; }

    public TemplateEvent<int, EGamePointsType> OnGamePointsChangedEvent = new TemplateEvent<int, EGamePointsType>();

    public void AddPoints(int points, EGamePointsType pointsType)
    {
        ActualGamePoints += points;
        OnGamePointsChangedEvent.Invoke(points, pointsType);
    }
}
