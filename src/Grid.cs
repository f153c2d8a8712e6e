public class Grid : UnitySingleton<Grid>
{
    public FireEvent initEvent = new FireEvent();

    // The level's tiles are scene objects, so they are in place by Start.
    void Start()
    {
        initEvent.Invoke();
    }
}
