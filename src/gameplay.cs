/// <summary>
/// The character chosen in the character menu; it picks the active character, its skin and its weapons.
/// </summary>
public static class gameplay
{
    public static int count;
}
