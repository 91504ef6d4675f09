using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmInmoticoComSetting
    {
        private void InitializeComponent()
        {
            this.Tab1 = new UITabControl();
            this.TabOptions = new TabPage();
            this.TabFilters = new TabPage();
            this.LblLogin = new UILabel();
            this.LblUsername = new UILabel();
            this.Username = new UITextBox();
            this.LblPassword = new UILabel();
            this.Password = new UITextBox();
            this.LblOptions = new UILabel();
            this.IsSaveOnlyHasPhone = new UICheckBox();
            this.LblPhoneFormat = new UILabel();
            this.PhoneFormat = new UIComboBox();
            this.LblFilterPhoneInitial = new UILabel();
            this.FilterPhoneInitial = new UITextBox();
            this.FilterPhoneInitialInfo = new UILabel();
            this.LblInterval = new UILabel();
            this.LblIntervalList = new UILabel();
            this.IntervalListMin = new UITextBox();
            this.uiLabel11 = new UILabel();
            this.IntervalListMax = new UITextBox();
            this.LblSecond1 = new UILabel();
            this.LblIntervalNextPage = new UILabel();
            this.IntervalNextPageMin = new UITextBox();
            this.uiLabel7 = new UILabel();
            this.IntervalNextPageMax = new UITextBox();
            this.LblSecond2 = new UILabel();
            this.LblIntervalDetail = new UILabel();
            this.IntervalDetailMin = new UITextBox();
            this.uiLabel1 = new UILabel();
            this.IntervalDetailMax = new UITextBox();
            this.LblSecond3 = new UILabel();
            this.BtnReset = new UISymbolButton();
            this.LblFilterUrls = new UILabel();
            this.FilterUrls = new UITextBox();
            this.Tab1.SuspendLayout();
            this.TabOptions.SuspendLayout();
            this.TabFilters.SuspendLayout();
            this.SuspendLayout();
            //
            // LblLogin
            //
            this.LblLogin.Location = new Point(20, 15);
            this.LblLogin.Name = "LblLogin";
            this.LblLogin.AutoSize = true;
            //
            // LblUsername
            //
            this.LblUsername.Location = new Point(30, 45);
            this.LblUsername.Name = "LblUsername";
            this.LblUsername.AutoSize = true;
            //
            // Username
            //
            this.Username.Location = new Point(160, 42);
            this.Username.Name = "Username";
            this.Username.Width = 220;
            //
            // LblPassword
            //
            this.LblPassword.Location = new Point(30, 75);
            this.LblPassword.Name = "LblPassword";
            this.LblPassword.AutoSize = true;
            //
            // Password
            //
            this.Password.Location = new Point(160, 72);
            this.Password.Name = "Password";
            this.Password.Width = 220;
            this.Password.PasswordChar = '*';
            //
            // LblOptions
            //
            this.LblOptions.Location = new Point(20, 110);
            this.LblOptions.Name = "LblOptions";
            this.LblOptions.AutoSize = true;
            //
            // IsSaveOnlyHasPhone
            //
            this.IsSaveOnlyHasPhone.Location = new Point(30, 135);
            this.IsSaveOnlyHasPhone.Name = "IsSaveOnlyHasPhone";
            this.IsSaveOnlyHasPhone.AutoSize = true;
            //
            // LblPhoneFormat
            //
            this.LblPhoneFormat.Location = new Point(30, 168);
            this.LblPhoneFormat.Name = "LblPhoneFormat";
            this.LblPhoneFormat.AutoSize = true;
            this.LblPhoneFormat.Text = "Phone format";
            //
            // PhoneFormat
            //
            this.PhoneFormat.Location = new Point(160, 165);
            this.PhoneFormat.Name = "PhoneFormat";
            this.PhoneFormat.Width = 220;
            this.PhoneFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PhoneFormat.Items.Add(new AppSettings().PhoneFormat);
            this.PhoneFormat.SelectedIndexChanged += new System.EventHandler(this.PhoneFormat_SelectedIndexChanged);
            //
            // LblFilterPhoneInitial
            //
            this.LblFilterPhoneInitial.Location = new Point(30, 198);
            this.LblFilterPhoneInitial.Name = "LblFilterPhoneInitial";
            this.LblFilterPhoneInitial.AutoSize = true;
            this.LblFilterPhoneInitial.Text = "Phone initials";
            //
            // FilterPhoneInitial
            //
            this.FilterPhoneInitial.Location = new Point(160, 195);
            this.FilterPhoneInitial.Name = "FilterPhoneInitial";
            this.FilterPhoneInitial.Width = 220;
            this.FilterPhoneInitial.TextChanged += new System.EventHandler(this.FilterPhoneInitial_TextChanged);
            //
            // FilterPhoneInitialInfo
            //
            this.FilterPhoneInitialInfo.Location = new Point(160, 222);
            this.FilterPhoneInitialInfo.Name = "FilterPhoneInitialInfo";
            this.FilterPhoneInitialInfo.AutoSize = true;
            //
            // LblInterval
            //
            this.LblInterval.Location = new Point(20, 255);
            this.LblInterval.Name = "LblInterval";
            this.LblInterval.AutoSize = true;
            //
            // LblIntervalList
            //
            this.LblIntervalList.Location = new Point(30, 285);
            this.LblIntervalList.Name = "LblIntervalList";
            this.LblIntervalList.AutoSize = true;
            //
            // IntervalListMin
            //
            this.IntervalListMin.Location = new Point(160, 282);
            this.IntervalListMin.Name = "IntervalListMin";
            this.IntervalListMin.Width = 50;
            //
            // uiLabel11
            //
            this.uiLabel11.Location = new Point(215, 285);
            this.uiLabel11.Name = "uiLabel11";
            this.uiLabel11.AutoSize = true;
            this.uiLabel11.Text = "-";
            //
            // IntervalListMax
            //
            this.IntervalListMax.Location = new Point(230, 282);
            this.IntervalListMax.Name = "IntervalListMax";
            this.IntervalListMax.Width = 50;
            //
            // LblSecond1
            //
            this.LblSecond1.Location = new Point(290, 285);
            this.LblSecond1.Name = "LblSecond1";
            this.LblSecond1.AutoSize = true;
            //
            // LblIntervalNextPage
            //
            this.LblIntervalNextPage.Location = new Point(30, 315);
            this.LblIntervalNextPage.Name = "LblIntervalNextPage";
            this.LblIntervalNextPage.AutoSize = true;
            //
            // IntervalNextPageMin
            //
            this.IntervalNextPageMin.Location = new Point(160, 312);
            this.IntervalNextPageMin.Name = "IntervalNextPageMin";
            this.IntervalNextPageMin.Width = 50;
            //
            // uiLabel7
            //
            this.uiLabel7.Location = new Point(215, 315);
            this.uiLabel7.Name = "uiLabel7";
            this.uiLabel7.AutoSize = true;
            this.uiLabel7.Text = "-";
            //
            // IntervalNextPageMax
            //
            this.IntervalNextPageMax.Location = new Point(230, 312);
            this.IntervalNextPageMax.Name = "IntervalNextPageMax";
            this.IntervalNextPageMax.Width = 50;
            //
            // LblSecond2
            //
            this.LblSecond2.Location = new Point(290, 315);
            this.LblSecond2.Name = "LblSecond2";
            this.LblSecond2.AutoSize = true;
            //
            // LblIntervalDetail
            //
            this.LblIntervalDetail.Location = new Point(30, 345);
            this.LblIntervalDetail.Name = "LblIntervalDetail";
            this.LblIntervalDetail.AutoSize = true;
            //
            // IntervalDetailMin
            //
            this.IntervalDetailMin.Location = new Point(160, 342);
            this.IntervalDetailMin.Name = "IntervalDetailMin";
            this.IntervalDetailMin.Width = 50;
            //
            // uiLabel1
            //
            this.uiLabel1.Location = new Point(215, 345);
            this.uiLabel1.Name = "uiLabel1";
            this.uiLabel1.AutoSize = true;
            this.uiLabel1.Text = "-";
            //
            // IntervalDetailMax
            //
            this.IntervalDetailMax.Location = new Point(230, 342);
            this.IntervalDetailMax.Name = "IntervalDetailMax";
            this.IntervalDetailMax.Width = 50;
            //
            // LblSecond3
            //
            this.LblSecond3.Location = new Point(290, 345);
            this.LblSecond3.Name = "LblSecond3";
            this.LblSecond3.AutoSize = true;
            //
            // BtnReset
            //
            this.BtnReset.Location = new Point(30, 385);
            this.BtnReset.Name = "BtnReset";
            this.BtnReset.Width = 160;
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            //
            // LblFilterUrls
            //
            this.LblFilterUrls.Location = new Point(20, 15);
            this.LblFilterUrls.Name = "LblFilterUrls";
            this.LblFilterUrls.AutoSize = true;
            //
            // FilterUrls
            //
            this.FilterUrls.Location = new Point(20, 40);
            this.FilterUrls.Name = "FilterUrls";
            this.FilterUrls.Width = 520;
            this.FilterUrls.Multiline = true;
            this.FilterUrls.Height = 340;
            this.FilterUrls.ScrollBars = ScrollBars.Vertical;
            //
            // TabOptions
            //
            this.TabOptions.Controls.AddRange(new Control[] { this.LblLogin, this.LblUsername, this.Username, this.LblPassword, this.Password, this.LblOptions, this.IsSaveOnlyHasPhone, this.LblPhoneFormat, this.PhoneFormat, this.LblFilterPhoneInitial, this.FilterPhoneInitial, this.FilterPhoneInitialInfo, this.LblInterval, this.LblIntervalList, this.IntervalListMin, this.uiLabel11, this.IntervalListMax, this.LblSecond1, this.LblIntervalNextPage, this.IntervalNextPageMin, this.uiLabel7, this.IntervalNextPageMax, this.LblSecond2, this.LblIntervalDetail, this.IntervalDetailMin, this.uiLabel1, this.IntervalDetailMax, this.LblSecond3, this.BtnReset });
            this.TabOptions.Name = "TabOptions";
            //
            // TabFilters
            //
            this.TabFilters.Controls.AddRange(new Control[] { this.LblFilterUrls, this.FilterUrls });
            this.TabFilters.Name = "TabFilters";
            //
            // Tab1
            //
            this.Tab1.Controls.Add(this.TabOptions);
            this.Tab1.Controls.Add(this.TabFilters);
            this.Tab1.Dock = DockStyle.Fill;
            this.Tab1.Name = "Tab1";
            //
            // btnOK
            //
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // FrmInmoticoComSetting
            //
            this.ClientSize = new Size(580, 490);
            this.Controls.Add(this.Tab1);
            this.Tab1.BringToFront();
            this.Name = "FrmInmoticoComSetting";
            this.Load += new System.EventHandler(this.FrmInmoticoComSetting_Load);
            this.Tab1.ResumeLayout(false);
            this.TabOptions.ResumeLayout(false);
            this.TabOptions.PerformLayout();
            this.TabFilters.ResumeLayout(false);
            this.TabFilters.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
