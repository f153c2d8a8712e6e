/// <summary>
/// The player's progress, kept in memory; CurrentLevel is zero-based.
/// </summary>
public class PlayerAccount : UnitySingleton<PlayerAccount>
{
    public class IntValue
    {
        public int Value;
    }

    public IntValue CurrentLevel = new IntValue();

    public void Reset()
    {
        CurrentLevel.Value = 0;
    }
}
