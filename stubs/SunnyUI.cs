// Stand-in for Sunny.UI, a WinForms control library that is not served here: plain WinForms
// subclasses with the members that the program calls, no theming.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>One shared instance of T.</summary>
    public static class BaseConfig<T> where T : new()
    {
        public static T Current { get; } = new T();
    }

    public class UIForm : Form
    {
        public void ShowSuccessDialog(string message, bool showMask)
        {
            MessageBox.Show(this, message, "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>A dialog with an OK and a Cancel button at its foot; OK closes it with DialogResult.OK.</summary>
    public class UIEditForm : UIForm
    {
        protected UISymbolButton btnOK = new UISymbolButton { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(90, 30) };
        protected UISymbolButton btnCancel = new UISymbolButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(90, 30) };

        public UIEditForm()
        {
            var foot = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 44, FlowDirection = FlowDirection.RightToLeft };
            foot.Controls.Add(btnCancel);
            foot.Controls.Add(btnOK);
            Controls.Add(foot);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    public class UITabControl : TabControl { }

    public class UITextBox : TextBox { }

    public class UILabel : Label { }

    public class UISymbolButton : Button { }

    public class UICheckBox : CheckBox { }

    public class UIComboBox : ComboBox { }
}
