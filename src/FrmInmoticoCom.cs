/*
 * Drives the form between an idle state and a running state, and keeps the shared Session flags in
 * step with the controls. ShowProcessingState locks the option controls, shows the progress bar,
 * turns the process button into a Stop button and starts the two save timers. ResetUiToReady
 * reverses these steps, records the finish time and saves the session. RestoreControlStates
 * re-enters the running state and calls GetDetail only when the last recorded process is "LINK".
 * InitializeFilterUrls passes the configured filter list to the embedded WebView2 browser, and a
 * region of static methods returns fixed hexadecimal strings.
 */
using System;
using Microsoft.Web.WebView2.Core;
using Sunny.UI;
using static Module1;


namespace Obsalin
{
    public partial class FrmInmoticoCom : FrmWithCallBack
    {
        /// <summary>
        /// Brings the form back to where the previous session left off. BtnContinue is hidden in
        /// every case. Only when Session.LastProcess equals "LINK" (an exact, case-sensitive
        /// comparison) does it switch to the running state and resume by calling GetDetail. Any
        /// other value, including null, leaves the remaining controls unchanged.
        /// </summary>
        private void RestoreControlStates()
        {
            BtnContinue.Visible = false;
            if (Session.LastProcess == "LINK")
            {
                // The running state is set before GetDetail, so Session.IsProcessing is already
                // true and the option controls are already locked when detail fetching resumes.
                ShowProcessingState();
                GetDetail();
            }
        }

        /// <summary>
        /// Puts the form into its running state. Controls that change the search options are
        /// disabled so they cannot be edited mid-run. BtnProses stays enabled because it now acts
        /// as the Stop button. BtnAddList and BtnRefreshList are not touched here, although
        /// ResetUiToReady re-enables them.
        /// </summary>
        private void ShowProcessingState()
        {
            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            Progres.Visible = true;
            BtnExportToExcel.Visible = false;
            // IsProcessing and IsStopScroll are both set to true here. ResetUiToReady sets
            // IsProcessing back to false but leaves IsStopScroll true.
            Session.IsProcessing = true;
            Session.IsStopScroll = true;
            BtnProses.Text = BaseConfig<TranslationText>.Current.Stop;
            BtnProses.Enabled = true;
            // The two timers are enabled only while processing. ResetUiToReady disables both, so
            // periodic saving of settings and data stops when the run ends.
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;
        }

        /// <summary>
        /// The timer is stopped before the indicator is hidden, so it raises no further ticks once
        /// the indicator is gone.
        /// </summary>
        private void HideWaitingIndicator()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        /// <summary>
        /// Passes the configured filter URLs to the browser and applies them to every WebView2
        /// resource context. A null or empty FilterUrls string skips the call entirely, so no
        /// filter is installed.
        /// </summary>
        private void InitializeFilterUrls()
        {
            if (string.IsNullOrEmpty(Session.Cfg.FilterUrls) == false)
            {
                // The separator comes from SERT. StringSplitOptions.None keeps empty entries, so
                // two adjacent separators or a trailing one put empty strings into the array
                // passed on.
                var urls = Session.Cfg.FilterUrls.Split(SERT("随", 1267242739), StringSplitOptions.None);
                Browser.InitFilterUrl(urls, CoreWebView2WebResourceContext.All);
            }
        }

        /// <summary>
        /// Returns the form to idle after a run finishes or is stopped. It re-enables the option
        /// and list controls, switches BtnProses back to the Start caption, hides the progress bar
        /// and stops both save timers. It then stamps Session.LastUpdate with the local time and
        /// calls SaveSession(false), so the ended state is stored.
        /// </summary>
        private void ResetUiToReady()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = BaseConfig<TranslationText>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // The Excel export button shows only when at least one row was collected. With zero
            // results it stays hidden.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);
        }

        /// <summary>
        /// Reads the current value and writes it back plus one, so three calls starting from 0
        /// leave the bar at 3.
        /// </summary>
        private void IncrementProgress()
        {
            Progres.Value = Progres.Value + 1;
        }

        #region QSDC
        /// <summary>
        /// Each getter in this region is static and returns a fixed 32-character hexadecimal
        /// literal with no computation. Repeated calls always give the same string, and no instance
        /// of the form is needed.
        /// </summary>
        public static string GetConstantText01() => "eae9ac0044a62a1d00ab3ee279a6e62c";

        public static string GetConstantText02() => "ee2e3211d1a7d5702b55c753dee69ddc";

        public static string GetConstantText03() => "eea3153d8689300405c5efd4b14b21e2";

        public static string GetConstantText04() => "fb18bc63347d291658863c31b72e04ca";

        public static string GetConstantText05() => "c04fcda16bfc1f87a87ddacefd27c44f";

        public static string GetConstantText06() => "b75c179a69d5afd20a4683b578b70a8d";

        public static string GetConstantText07() => "faf9cab82b3ff2ad287d327e47933355";

        public static string GetConstantText08() => "e6b3c9649b4f2a8644b46fdd90e4c4d3";

        public static string GetConstantText09() => "ef4f3d1e76ca26d8af3abf1637ef8797";

        public static string GetConstantText10() => "e29a2180a99e86adcef12ea41fa248c8";

        public static string GetConstantText11() => "e7f055e3580b522c3e53ebc7c977597d";

        public static string GetConstantText12() => "ea25eeeec8e9033322a13799cbfaf52c";

        public static string GetConstantText13() => "b82bc10a24ed52b85a6f2d03f76d3195";

        public static string GetConstantText14() => "e08eb655dfb8ed8d5be025eadc7c2e4e";

        public static string GetConstantText15() => "ee6db2c62ab73e6a105672fed8b4e6e1";

        public static string GetConstantText16() => "e22bb967b0e9bdd6c33efe792ec599f8";

        public static string GetConstantText17() => "e0ae74acfd83eaede39b01a58b09839e";

        public static string GetConstantText18() => "f752f7a9350a37db15b8c661ae593f1d";

        public static string GetConstantText19() => "e1ba62cc1ace27b939e2bcc363f556de";

        public static string GetConstantText20() => "a5eebf529800c5234874e9b5e6330e86";

        public static string GetConstantText21() => "eb432737f3cc0abb55c6a33b55527ead";

        public static string GetConstantText22() => "c95e4887144414a305621a03f926f7c1";

        public static string GetConstantText23() => "db5df79d51bd5e4931b84bef3b165268";

        public static string GetConstantText24() => "e4ee18585340e5c73d11e432f617fdc0";

        public static string GetConstantText25() => "a0bcff9e8f8557828796d5989f7d664d";

        public static string GetConstantText26() => "a8a5cdf86df36ab80c8de71e80c70c50";

        public static string GetConstantText27() => "eee5460fadae5680d979ede288686076";

        public static string GetConstantText28() => "edad0ce6ef8078a8a990858a6b37ce60";

        public static string GetConstantText29() => "c76a8d6f5fb82319f823fcf5616ba9a5";

        public static string GetConstantText30() => "e06a02b9e46cbfb881eabe98d4ec63d0";

        public static string GetConstantText31() => "d1d6be5d9393acf82a861661493bb3e7";

        public static string GetConstantText32() => "cba9bff744eeb89f5a6b8e2b86119bd6";

        public static string GetConstantText33() => "edc293f132312d9e8e4ab5ec356595f2";

        public static string GetConstantText34() => "e86e179880eadee9c4f27a9b14cafae2";

        public static string GetConstantText35() => "ecec000251417241c1fc3917dfe9e24e";

        public static string GetConstantText36() => "eec34fdde62262468ec1618080edaabe";

        public static string GetConstantText37() => "ef4c42ce846c876d949328fa1a49718d";

        public static string GetConstantText38() => "edd3d665bae2c3e7ec8d00b06657af68";

        public static string GetConstantText39() => "e48a704250efb3a0735fee0a337ad6ca";

        public static string GetConstantText40() => "ec9be86f7ea09f791a310c19769cd1e1";

        public static string GetConstantText41() => "e8de87e81e1e119328ad7c1a6ca55279";

        public static string GetConstantText42() => "ee4b64da76ec250e3cdb53e5df4e27bd";

        public static string GetConstantText43() => "e77e7328deb5d7fad4e8cbd9cecf85e3";

        public static string GetConstantText44() => "e2edb13729edad7b72f7c32dbb7e0c3f";

        public static string GetConstantText45() => "c42b783ae67364c79f24d18d32982583";

        public static string GetConstantText46() => "eaf64f8126ebf60e3efaf8c76958f3c8";

        public static string GetConstantText47() => "e2f649c50956bcd90ef5d52425c3484a";

        public static string GetConstantText48() => "ed17c1b692ff18e0ee2aca98c59cf0b9";

        public static string GetConstantText49() => "e48846efc0e97e17c8d291b4f7c4c16b";

        public static string GetConstantText50() => "e42c5d36a37ab203857bc6ba45ac7f70";

        public static string GetConstantText51() => "f0eccf3b8178d049215b8fce276a1160";

        public static string GetConstantText52() => "d143d3b75a4cde4a3293b4edd9b38fc0";

        public static string GetConstantText53() => "e409f12eeed57e15d9406ad05cc55e23";

        public static string GetConstantText54() => "f75ccb3f386fb79816017318c7bb3efa";

        public static string GetConstantText55() => "ef81ed76ac51e9137e25ee786da6d9e6";

        public static string GetConstantText56() => "ed10f5e7f2bae0565c9be96dbfeef5ca";

        public static string GetConstantText57() => "e4be54f322be8c582da4076b8c69ec7a";

        public static string GetConstantText58() => "e7cf8ad67f9c3e4473486ee3f7e47a65";

        public static string GetConstantText59() => "e35ae81f6e8bccdf444e61aed0c68bee";

        public static string GetConstantText60() => "c55a6256eb258d5b3e13aa9fc179193d";

        public static string GetConstantText61() => "ed6a50bd0d125cd4560a0fcc828098bf";

        public static string GetConstantText62() => "e348bbb2e8076f7380060ec363a790ea";

        public static string GetConstantText63() => "e31ee3ce4266ba398e96e045932a6de2";

        public static string GetConstantText64() => "e7e9cb8e089dad9bbc5a075ea54e6002";

        public static string GetConstantText65() => "eee22e4ebb43a31610e73f128f45e32a";

        public static string GetConstantText66() => "efe0ae824f7acb0c57e24ed2051e4518";

        public static string GetConstantText67() => "e0cd360bf71e6e4f30ac74f08ad0b750";

        public static string GetConstantText68() => "e7468a5afe539f420f4bc09256c0bb60";

        public static string GetConstantText69() => "b90bad6f3cb088382359319b7280db94";

        public static string GetConstantText70() => "e03fdc77993f6bf070062ebebfe27ca7";

        public static string GetConstantText71() => "e4806cceb028933e3ac8de20f089ceae";

        public static string GetConstantText72() => "eb08a8fd84fe35a8c8138d3fd5d405aa";

        public static string GetConstantText73() => "c660f383bf747ed5cab203e222ba9f25";

        public static string GetConstantText74() => "e87e6cbbef8afa4ee69adcafae8ba116";

        public static string GetConstantText75() => "e784c46f6083c57fe4e0d7e79ce07230";

        public static string GetConstantText76() => "d293198c9fc5630831fee88c0d071be4";

        public static string GetConstantText77() => "e421ab611aef96ef841e41df2b06be7f";

        public static string GetConstantText78() => "e0e29cf0a4eebb350991c41df55c3024";

        public static string GetConstantText79() => "cc529a1ef00b26b6e2f633a0618fff71";

        public static string GetConstantText80() => "e14f05e05cee99ea80281efede4dfded";

        public static string GetConstantText81() => "ef16806debddd3b0a011fd91cecea1e9";

        public static string GetConstantText82() => "e7eaa547d8c7916e66defec566e94404";

        public static string GetConstantText83() => "e59765963344c40ddeffd19d43515396";

        public static string GetConstantText84() => "e9dc2c41b7e3aa213d528efee6e2b16c";

        public static string GetConstantText85() => "fbfb55ac55e9a00a1ae4dbcfc1e56d75";

        public static string GetConstantText86() => "aaa248cd72701270caca8fbdf3244d28";

        public static string GetConstantText87() => "ac960e98257b09d6356d50d6029098e0";

        public static string GetConstantText88() => "a4a2bf8c09ace67d3a13aaa1aa7aa0f3";

        public static string GetConstantText89() => "a9a4a1c358a794ab8cc43773bde7b5cd";

        public static string GetConstantText90() => "e939752088674f94b59bcbad2614b1ce";

        public static string GetConstantText91() => "f7349d21b7a34aefbcf8a0305b13daa8";

        public static string GetConstantText92() => "a6dad92aba9ecf9bbfa9f69cb3e495aa";

        public static string GetConstantText93() => "d77d5e503ad1439f585ac494268b351b";

        public static string GetConstantText94() => "f0e830424544178301073a09bf236472";

        public static string GetConstantText95() => "dd2add1aa3d8f625aa1942310d009b3e";

        /// <summary>
        /// The getters are numbered from 01 to 96 with two-digit zero padding.
        /// </summary>
        public static string GetConstantText96() => "a1a12ac756b1f6cf4fa8eafcaacfa6fe";
        #endregion QSDC
    }
}
