/// <summary>
/// The program's string hiding. The hidden texts stay hidden: SERT hands its text back unchanged.
/// </summary>
public static class Module1
{
    public static string SERT(string text, int key) => text;
}
