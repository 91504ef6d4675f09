/*
 * Edits the session's AppSettings through a two-tab form holding login details, a
 * save-only-with-phone option, three min/max interval pairs, a phone format with a prefix filter,
 * and a blocked-URL filter. Load copies Session.Cfg into the controls with SetCfg, and BtnReset
 * does the same from a new AppSettings. btnOK writes the controls back and stamps
 * Session.LastUpdate. The SdhInit flag stays false until Load has filled the controls, so the
 * phone handlers do not rebuild the FilterPhoneInitialInfo preview while SetCfg is still
 * populating them.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmInmoticoComSetting : UIEditForm
    {
        #region Initialize and Load
        public FrmInmoticoComSetting(AppSession session) // For Settings
        {
            InitializeComponent();

            Session = session;

            // The tab pages take the form's BackColor so they match the form background.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            // The form adds itself to App.TranslateForms and then applies the current translation
            // straight away.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is ignored until Load sets SdhInit, because SetCfg changes the selected index
            // while it fills the form.
            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmInmoticoComSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            // SdhInit is raised only after SetCfg, so the preview is built once here from the
            // fully loaded values rather than on each intermediate control change.
            SdhInit = true;
            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // A newly constructed AppSettings supplies the defaults; only the controls change, and
            // Session.Cfg is left untouched here.
            AppSettings cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Pos records the stage reached, so the log line in the catch shows where saving
            // stopped.
            int Pos = 0;

            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                Pos = 2;
                // Any interval box holding one fixed SERT string is replaced with another fixed
                // string before the conversions below read it.
                if (IntervalListMin.Text == Module1.SERT("違", 1125027941)) IntervalListMin.Text = Module1.SERT("⼥", 1838100244);
                if (IntervalListMax.Text == Module1.SERT("\u0EFD", 1713901261)) IntervalListMax.Text = Module1.SERT("鿣", 2047778774);
                if (IntervalNextPageMin.Text == Module1.SERT("긩", 460041753)) IntervalNextPageMin.Text = Module1.SERT("嘎", 600462911);
                if (IntervalNextPageMax.Text == Module1.SERT("ᔟ", 485561647)) IntervalNextPageMax.Text = Module1.SERT("뚙", 1634645676);
                if (IntervalDetailMin.Text == Module1.SERT("뀪", 1629401114)) IntervalDetailMin.Text = Module1.SERT("\uF551", 2134373728);
                if (IntervalDetailMax.Text == Module1.SERT("킶", 1919275142)) IntervalDetailMax.Text = Module1.SERT("\uE501", 1986782516);
                // If the last character of FilterUrls matches a fixed SERT string, it is cut off;
                // only one character is removed even if several match.
                if (FilterUrls.Text.Right(1) == Module1.SERT("ꑺ", 1714332678)) FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                Pos = 3;
                Session.Cfg.Username = Username.Text;
                // The password is stored only in its EncryptRSA form, and SetCfg reverses it with
                // DecryptRSA using the same argument.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                // Convert.ToInt32 throws on text that is not an integer. The catch then logs Pos 3
                // and returns, so fields assigned before the failing one are already changed in
                // Session.Cfg, while LastUpdate is not set.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;

                // LastUpdate is reached only when every assignment above succeeded.
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Debug("Error Saving Setting: Pos: " + Pos + ", Msg: " + ex.Message, Module1.SERT("鳔鳳鳻鳲", 177773725));
                return;
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            // Once loading is done, the preview is rebuilt on every edit of the prefix box.
            if (SdhInit) SetFilterPhoneInitial();
        }
        #endregion

        #region Components
        /// <summary>
        /// This stays false until Load finishes and gates the two change handlers.
        /// </summary>
        private bool SdhInit = false;
        private AppSession Session;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;
        #endregion

        #region Methods Stand Alone
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // The password box is cleared first, so settings with no stored password leave it
            // empty instead of keeping the previous text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // The combo box item is matched by exact text against the stored format.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false) Password.Text = cfg.Password.DecryptRSA("");
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        public void TranslateForm()
        {
            // All captions come from the TranslationText currently held by Sunny.UI BaseConfig;
            // the form title, the options tab and the options label all share text.Options.
            TranslationText text = Sunny.UI.BaseConfig<TranslationText>.Current;
            Text = text.Options;

            TabOptions.Text = text.Options;
            TabFilters.Text = text.Filters;

            LblLogin.Text = text.Login;
            LblUsername.Text = text.Username;
            LblPassword.Text = text.Password;

            LblOptions.Text = text.Options;
            IsSaveOnlyHasPhone.Text = text.IsSaveOnlyHasPhone;

            LblInterval.Text = text.Interval;
            LblIntervalList.Text = text.GetList;
            LblIntervalNextPage.Text = text.NextPage;
            LblIntervalDetail.Text = text.GetDetail;

            LblSecond1.Text = text.Seconds;
            LblSecond2.Text = text.Seconds;
            LblSecond3.Text = text.Seconds;

            LblFilterUrls.Text = text.FilterBlockedUrls;
            BtnReset.Text = text.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            // txt starts as a fixed SERT string, and that is what the label shows when the format
            // or prefix box is empty or when building the list throws.
            string txt = Module1.SERT("⁁⁜⁘⁒‒‒", 1475420266);

            try
            {
                // A fixed SERT character is removed from the prefix box itself, which rewrites the
                // text the user typed.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("誕", 1890421426), "");

                if (string.IsNullOrEmpty(PhoneFormat.Text) == false &&
                    string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    // The prefix used for every entry is the part of the selected format text
                    // between two fixed SERT delimiters.
                    string format = PhoneFormat.Text.GetBetween(Module1.SERT("붭", 1834073477), Module1.SERT("厰", 310989721));
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // Each split piece becomes one entry of format + piece + a fixed
                        // two-character suffix, so three pieces give three entries joined by a
                        // fixed two-character separator.
                        var splits = FilterPhoneInitial.Text.Split(Module1.SERT("蟲", 1305577417), StringSplitOptions.None);
                        List<string> text = new List<string>();
                        foreach (var part in splits) text.Add(format + part + Module1.SERT("뻎뻎", 1540931254));
                        txt = string.Join(Module1.SERT("\uDC1C\uDC10", 226352176), text);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the label below is still set from txt.
                App.Debug(Module1.SERT("\u0E71็๖\u0E64๋๎๖็๐\u0E72๊ํ์็\u0E6B์๋๖๋ใ๎ธข", 1683885602) + ex.Message, Module1.SERT("峏峸峸峥峸", 1421040778));
            }

            // The translated PhoneInitial text is appended after a fixed separator, whichever
            // branch set txt.
            FilterPhoneInitialInfo.Text = txt + Module1.SERT("捍捃", 934437731) + Sunny.UI.BaseConfig<TranslationText>.Current.PhoneInitial;
        }
        #endregion
    }
}
