/*
 * Drives FrmInmoticoCom as a user would, through windows made by Program.CreateWindow on a fresh
 * session file from Ui.NewPlace, all inside Ui.Run on the window thread. Session files are written
 * and read back with Json.NET, as the start reads them, so each test can set up a saved state and
 * check what was stored. Buttons are pressed with PerformClick and waits poll with Ui.WaitFor, so
 * a step that runs on after a click is checked only once the session says it ended.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>The jobs of the tool window and its options, through the window that the start creates.</summary>
    public class WindowTests
    {
        private static void Save(string sessionFile, AppSession session) => File.WriteAllText(sessionFile, JsonConvert.SerializeObject(session));

        private static AppSession Saved(string sessionFile) => JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(sessionFile));

        /// <summary>Waits for the options dialog, lets the test work in it, then closes it with OK or Cancel.</summary>
        private static async Task InOptions(Action<FrmInmoticoComSetting> work, bool ok = true)
        {
            // Polls until the dialog is visible; this wait is already running when OpenOptions
            // clicks the button.
            var dialog = await Ui.WhenShown<FrmInmoticoComSetting>();
            try { work(dialog); }
            finally { (ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick(); }
        }

        private static async Task OpenOptions(FrmInmoticoCom window, Action<FrmInmoticoComSetting> work, bool ok = true)
        {
            // Started before the click: if the click shows the dialog modally, it returns only
            // once InOptions has closed the dialog from inside that dialog's loop.
            var inOptions = InOptions(work, ok);
            Ui.Find<Button>(window, "BtnOtherOptions").PerformClick();
            await inOptions;
        }

        [Fact]
        public void TheStartOpensTheWindowOnItsSavedSessionAndPage()
        {
            Ui.Run(async () =>
            {
                var folder = Ui.NewPlace(out var sessionFile);
                // The file exists, so CreateWindow loads this session instead of making the
                // default one.
                Save(sessionFile, new AppSession("SAVED", "Saved tool", new AppSettings()) { Category = "houses" });
                var page = Ui.Page(folder, "list.html", "Listings");
                using (var window = Program.CreateWindow(page))
                {
                    window.Show();
                    Assert.Equal("Saved tool", window.Session.Name);
                    Assert.Equal("houses", window.Session.Category);
                    // The start's page argument is the page that the browser opened.
                    Assert.Equal(page, window.Browser.WebView.CoreWebView2.Source);
                    // The driver reads the text just loaded, which has one h1.
                    Assert.Single(await window.Driver.XPathAsync("//h1"));
                }
            });
        }

        [Fact]
        public void OptionsKeepWhatOkTakesAcrossARestartAndResetShowsTheDefaults()
        {
            Ui.Run(async () =>
            {
                Ui.NewPlace(out var sessionFile);
                using (var window = Program.CreateWindow(null))
                {
                    window.Show();
                    await OpenOptions(window, dialog =>
                    {
                        Ui.Find<TextBox>(dialog, "Username").Text = "agent";
                        Ui.Find<TextBox>(dialog, "Password").Text = "s3cret";
                        Ui.Find<TextBox>(dialog, "IntervalDetailMax").Text = "9";
                        Ui.Find<CheckBox>(dialog, "IsSaveOnlyHasPhone").Checked = true;
                    });
                    // OK has put the typed text into the settings, parsed to a number.
                    Assert.Equal(9, window.Session.Cfg.IntervalDetailMax);
                    // The password is kept in another form than typed, yet the second dialog shows
                    // it as typed again.
                    Assert.NotEqual("s3cret", window.Session.Cfg.Password);
                }
                // After the window is disposed the file holds the new username, so the next window
                // starts from it.
                Assert.Equal("agent", Saved(sessionFile).Cfg.Username);
                using (var window = Program.CreateWindow(null))
                {
                    window.Show();
                    await OpenOptions(window, dialog =>
                    {
                        Assert.Equal("agent", Ui.Find<TextBox>(dialog, "Username").Text);
                        Assert.Equal("s3cret", Ui.Find<TextBox>(dialog, "Password").Text);
                        Assert.Equal("9", Ui.Find<TextBox>(dialog, "IntervalDetailMax").Text);
                        Assert.True(Ui.Find<CheckBox>(dialog, "IsSaveOnlyHasPhone").Checked);
                        // Reset puts the defaults in the fields: an empty username, 5 for
                        // IntervalDetailMax and the default phone format.
                        Ui.Find<Button>(dialog, "BtnReset").PerformClick();
                        Assert.Equal("", Ui.Find<TextBox>(dialog, "Username").Text);
                        Assert.Equal("5", Ui.Find<TextBox>(dialog, "IntervalDetailMax").Text);
                        Assert.Equal(new AppSettings().PhoneFormat, Ui.Find<ComboBox>(dialog, "PhoneFormat").Text);
                    }, ok: false);
                }
            });
        }

        [Fact]
        public void ALetterInAnIntervalIsReportedAndTheProgramGoesOn()
        {
            Ui.Run(async () =>
            {
                Ui.NewPlace(out _);
                var error = new StringWriter();
                var standardError = Console.Error;
                // Error reports go to standard error, so it is captured here for the check below.
                Console.SetError(error);
                try
                {
                    using (var window = Program.CreateWindow(null))
                    {
                        window.Show();
                        await OpenOptions(window, dialog => Ui.Find<TextBox>(dialog, "IntervalNextPageMin").Text = "x");
                        // The bad text is reported, with no exception reaching the test.
                        Assert.Contains("Error Saving Setting: Pos: 3", error.ToString());
                        // The field keeps 1, the value the fresh session had, and the window stays
                        // open.
                        Assert.Equal(1, window.Session.Cfg.IntervalNextPageMin);
                        Assert.True(window.Visible);
                    }
                }
                finally
                {
                    // Restored in the finally so later tests write to the real stream even if an
                    // assert fails.
                    Console.SetError(standardError);
                }
            });
        }

        [Fact]
        public void StartRunsTheListStepThenTheDetailStepToTheirEnds()
        {
            Ui.Run(async () =>
            {
                var folder = Ui.NewPlace(out var sessionFile);
                using (var window = Program.CreateWindow(Ui.Page(folder, "list.html", "Listings")))
                {
                    window.Show();
                    var category = Ui.Find<TextBox>(window, "Category");
                    var start = Ui.Find<Button>(window, "BtnProses");
                    category.Text = "houses";
                    // The limit set on the window is what the run takes as its target limit.
                    Ui.Find<NumericUpDown>(window, "LimitResults").Value = 3;
                    start.PerformClick();
                    // The button turns to Stop and the inputs lock as soon as the click returns.
                    Assert.Equal("Stop", start.Text);
                    Assert.False(category.Enabled);
                    Assert.Equal(3, window.Session.TargetLimit);
                    await Ui.WaitFor(() => window.Session.IsProcessing == false);
                    Assert.Equal("Start", start.Text);
                    Assert.True(category.Enabled);
                    // The list step logs why it ended, the detail step (with no targets) why it did.
                    Assert.Equal(2, window.Session.Logs.Count);
                    // The log view shows the same two entries as the session.
                    Assert.Equal(2, Ui.Find<ListBox>(window, "LogView").Items.Count);
                    var saved = Saved(sessionFile);
                    Assert.Equal("houses", saved.Category);
                    // A finished run leaves LastProcess empty in the file, unlike the saved
                    // session that the resume test starts from.
                    Assert.Equal("", saved.LastProcess);
                }
            });
        }

        [Fact]
        public void StopEndsTheRunAndNoDetailStepFollows()
        {
            Ui.Run(async () =>
            {
                var folder = Ui.NewPlace(out var sessionFile);
                using (var window = Program.CreateWindow(Ui.Page(folder, "list.html", "Listings")))
                {
                    window.Show();
                    var start = Ui.Find<Button>(window, "BtnProses");
                    start.PerformClick();
                    // A second click at once stops the run; the state below is checked right after
                    // it, with no waiting.
                    start.PerformClick();
                    Assert.Equal("Start", start.Text);
                    Assert.False(window.Session.IsProcessing);
                    Assert.True(Ui.Find<TextBox>(window, "Category").Enabled);
                    Assert.False(Ui.Find<ProgressBar>(window, "Progres").Visible);
                    await Ui.WaitFor(() => window.Session.Logs.Count == 1);
                    // Half a second more leaves time for a detail step to start and log; the count
                    // must still be one.
                    await Task.Delay(500);
                    Assert.Single(window.Session.Logs);
                    Assert.False(window.Session.IsProcessing);
                    Assert.Equal("", Saved(sessionFile).LastProcess);
                }
            });
        }

        [Fact]
        public void ASessionSavedInItsDetailStepResumesAtStart()
        {
            Ui.Run(async () =>
            {
                var folder = Ui.NewPlace(out var sessionFile);
                // With LastProcess "LINK" and two targets, the window starts the run by itself,
                // with no click.
                var session = new AppSession("T", "Tool", new AppSettings()) { LastProcess = "LINK" };
                session.Targets.Add(new LeadTarget("1", "One", Ui.Page(folder, "one.html", "One"), "T", ""));
                session.Targets.Add(new LeadTarget("2", "Two", Ui.Page(folder, "two.html", "Two"), "T", ""));
                Save(sessionFile, session);
                using (var window = Program.CreateWindow(null))
                {
                    window.Show();
                    var start = Ui.Find<Button>(window, "BtnProses");
                    // The progress bar spans one step per target.
                    Assert.Equal(2, Ui.Find<ProgressBar>(window, "Progres").Maximum);
                    // Neither page has the profile: each is logged and passed, and the run ends by itself.
                    await Ui.WaitFor(() => window.Session.IsProcessing == false);
                    Assert.Equal("Start", start.Text);
                    // The browser was last on the second target, so the targets were visited in
                    // their order.
                    Assert.Equal(session.Targets[1].Url, window.Browser.WebView.CoreWebView2.Source);
                    var saved = Saved(sessionFile);
                    Assert.Equal("", saved.LastProcess);
                    // The targets stay in the saved session after the run.
                    Assert.Equal(2, saved.Targets.Count);
                }
            });
        }

        [Fact]
        public void ABlockedUrlIsNotLoaded()
        {
            Ui.Run(async () =>
            {
                var folder = Ui.NewPlace(out var sessionFile);
                var session = new AppSession("T", "Tool", new AppSettings());
                // The * runs widen the pattern to any URL holding "blocked"; the temp folder's own
                // name is "obsalin-" and hex digits, which cannot spell it, so only the page
                // file's name can match.
                session.Cfg.FilterUrls = "*blocked*";
                Save(sessionFile, session);
                using (var window = Program.CreateWindow(Ui.Page(folder, "blocked.html", "Blocked")))
                {
                    window.Show();
                    // The blocked page is not read, so no h1 is found.
                    Assert.Empty(await window.Driver.XPathAsync("//h1"));
                    // A page whose URL does not match loads as usual in the same window.
                    await window.Browser.NavigateAndWaitAsync(Ui.Page(folder, "open.html", "Open"), 5000);
                    Assert.Single(await window.Driver.XPathAsync("//h1"));
                }
            });
        }
    }
}
