namespace Obsalin
{
    /// <summary>
    /// The signed-in account that the host program's menu counts results for.
    /// </summary>
    public class Account
    {
    }
}
