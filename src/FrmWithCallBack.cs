using Sunny.UI;

namespace Obsalin
{
    /// <summary>
    /// A tool window that reports back to the host program's menu: the menu form and the account
    /// it counts for are handed in by the host; standing alone, there is none.
    /// </summary>
    public class FrmWithCallBack : UIForm
    {
        public object FrmMenu { get; set; }

        public Account Account { get; set; }
    }
}
