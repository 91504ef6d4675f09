/*
 * Runs the tool window. The constructor ties together the session, its result list, the browser
 * wrapper and a DevTools context. Load installs the URL filters before opening the start page. The
 * start button runs the list step and then, if the session is still processing, the detail step.
 * SaveSession writes the session to one JSON file, taking its results and log from the same lists
 * the form appends to. The nested classes carry a lead through progress display, duplicate
 * matching and the results grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmInmoticoCom : FrmWithCallBack
    {
        private readonly string startUrl;
        /// <summary>
        /// Seconds left on the countdown label; ShowWaiting sets it and each timer tick lowers it
        /// by one.
        /// </summary>
        private int waitingSeconds;

        public FrmInmoticoCom(AppSession session, string url)
        {
            InitializeComponent();
            Session = session;
            // Datas refers to the session's own list, so leads added through AddData land in the
            // session's results without copying.
            Result = new Results { Datas = session.Results };
            Browser = new Browser(webView);
            Driver = new DevToolsContext(webView.CoreWebView2);
            startUrl = url;
            Text = session.Name;
        }

        internal AppSession Session { get; }
        internal Results Result { get; }
        internal Browser Browser { get; }
        internal DevToolsContext Driver { get; }
        internal int ToolId { get; } = 1;
        internal string ToolCode => Session.Code;
        internal string ToolName => Session.Name;
        /// <summary>When set, the collecting code keeps the codes that it uses in the code list.</summary>
        internal bool IsDevelopment { get; set; }

        private void FrmInmoticoCom_Load(object sender, EventArgs e)
        {
            // Filters go in before the first navigation, so the start page's own requests are
            // already matched.
            InitializeFilterUrls();
            // With no start URL the browser is not sent anywhere.
            if (startUrl.IsNullOrEmpty() == false) Browser.WebView.CoreWebView2.Navigate(startUrl);
            RestoreControlStates();
        }

        private async void BtnProses_Click(object sender, EventArgs e)
        {
            // The same button stops a running job: while processing, a click only resets the UI
            // and returns.
            if (Session.IsProcessing)
            {
                StopScrape();
                return;
            }
            // The inputs are read into the session before the job starts, so the scrape and any
            // later save see them.
            Session.Category = Category.Text;
            Session.TargetLimit = (int)LimitResults.Value;
            ShowProcessingState();
            await ScrapeAsync();
            // The detail step runs only if the list step leaves the session processing, so a stop
            // during the list step skips it.
            if (Session.IsProcessing) GetDetail();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var options = new FrmInmoticoComSetting(Session))
            {
                if (options.ShowDialog(this) == DialogResult.OK) SaveSession(false);
            }
        }

        /// <summary>Runs the detail step on the session's targets; until it saves again, a restart resumes it.</summary>
        private void GetDetail()
        {
            Session.LastProcess = "LINK";
            // The marker is saved before any detail work, so it is on disk even if the detail step
            // ends partway.
            SaveSession(false);
            ScrapeDetails();
        }

        private void StopScrape()
        {
            ResetUiToReady();
        }

        private void ShowWaiting(int seconds)
        {
            // Example: ShowWaiting(3) shows 3, then ticks each 1000 ms show 2, 1 and 0, and at 0
            // the indicator is hidden.
            waitingSeconds = seconds;
            Waiting.Text = seconds + " " + BaseConfig<TranslationText>.Current.Seconds;
            Waiting.Visible = true;
            TimerWaiting.Start();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            waitingSeconds--;
            Waiting.Text = waitingSeconds + " " + BaseConfig<TranslationText>.Current.Seconds;
            if (waitingSeconds <= 0) HideWaitingIndicator();
        }

        internal void AddLog(string text, string type, bool show)
        {
            // Every entry goes into the session log that SaveSession writes; show only decides
            // whether it also appears in the list box.
            var log = new Log { Time = DateTime.Now, Type = type, Text = text };
            Session.Logs.Add(log);
            if (show) LogView.Items.Add(log);
        }

        /// <summary>Writes the session, with its results and log, to the session file.</summary>
        internal void SaveSession(bool showLog)
        {
            // The current results and log are copied into the session first, so the file matches
            // what the form holds.
            Session.SetData(Result.Datas, Session.Logs);
            // Creating the folder first keeps the write from failing when the folder is missing;
            // an existing folder is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(Program.SessionFile));
            // Each save replaces the whole file with indented JSON.
            File.WriteAllText(Program.SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
            if (showLog) AddLog(Program.SessionFile, "Info", true);
        }

        internal static class CallSiteCache
        {
            /// <summary>
            /// Holds a dynamic call site that takes an object, an Account and a string and returns
            /// nothing.
            /// </summary>
            public static CallSite<Action<CallSite, object, Account, string>> MenuCountSite;
        }

        internal class Results
        {
            public List<Lead> Datas { get; set; }

            public void AddData(Lead lead) => Datas.Add(lead);
        }

        internal class ScrapeProgress
        {
            public FrmInmoticoCom Form;
            public int Total;

            public void ShowTotal()
            {
                // Example: with Total 25 the bar runs from 0 to 25, and each call resets the value
                // to 0.
                Form.Progres.Maximum = Total;
                Form.Progres.Value = 0;
            }
        }

        /// <summary>The lead of one target and the rules that find its duplicates.</summary>
        internal class LeadContext
        {
            public ScrapeProgress Progress;
            public Lead Lead;

            /// <summary>
            /// Leads are matched by external id, while every target check compares URLs.
            /// </summary>
            public bool IsSameId(Lead x) => x.ExtId == Lead.ExtId;

            public bool IsSameLead(Lead x) => IsSameId(x);

            public bool IsSameTarget(LeadTarget x) => x.Url == Lead.Url;

            public bool IsDuplicateTarget(LeadTarget x) => IsSameTarget(x);

            public bool IsDoneTarget(LeadTarget x) => IsSameTarget(x);
        }

        /// <summary>Column widths of the results grid.</summary>
        internal class TabResult
        {
            public int Name;
            public int Phone;
            public int City;
            public int Address;
            public int Website;
        }

        internal class ResultContext
        {
            public LeadContext Context;
            public TabResult tabRes;

            public void ShowResult()
            {
                var grid = Context.Progress.Form.GridResult;
                var lead = Context.Lead;
                foreach (var column in new[] { ("Name", tabRes.Name), ("Phone", tabRes.Phone), ("City", tabRes.City), ("Address", tabRes.Address), ("Website", tabRes.Website) })
                {
                    // A column is created only when missing, with its width from tabRes, so the
                    // first call builds all five and later calls only add rows.
                    if (grid.Columns.Contains(column.Item1) == false) grid.Columns[grid.Columns.Add(column.Item1, column.Item1)].Width = column.Item2;
                }
                // Values are added in the same order as the columns created above.
                grid.Rows.Add(lead.Name, lead.Phone, lead.City, lead.Address, lead.Website);
            }
        }
    }
}
