/// <summary>
/// Picks a random array element with the given Random; an empty array throws.
/// </summary>
public static class ArrayExtensions
{
    public static T GetRandomElement<T>(this T[] array, System.Random random)
    {
        return array[random.Next(array.Length)];
    }
}
