/*
 * Gives the tests one STA thread with a WinForms message loop, plus fresh temp folders, page files
 * and polling waits. Parallel runs are off because every test shares that thread and the static
 * Program.SessionFile.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    /// <summary>Runs test bodies on one window thread with its message loop, as the program runs.</summary>
    internal static class Ui
    {
        private static readonly Lazy<SynchronizationContext> Context = new Lazy<SynchronizationContext>(() =>
        {
            var ready = new TaskCompletionSource<SynchronizationContext>();
            var thread = new Thread(() =>
            {
                var context = new WindowsFormsSynchronizationContext();
                SynchronizationContext.SetSynchronizationContext(context);
                // The context is handed out before Application.Run, which blocks this thread for
                // as long as the loop runs.
                ready.SetResult(context);
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Blocks the first caller until the thread has made its context; Lazy makes this
            // happen only once.
            return ready.Task.Result;
        });

        public static void Run(Func<Task> body)
        {
            var done = new TaskCompletionSource<bool>();
            // Post runs the body on the loop thread, and its awaits come back there, so controls
            // are touched only from the thread that made them.
            Context.Value.Post(async _ =>
            {
                try { await body(); done.SetResult(true); }
                catch (Exception ex) { done.SetException(ex); }
            }, null);
            // A body that fails makes Wait throw its exception wrapped in an AggregateException;
            // one that hangs fails the test after 120 s.
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(120)), "the test did not end in time");
        }

        /// <summary>A fresh session file, and a page of the given body in a new folder.</summary>
        public static string NewPlace(out string sessionFile)
        {
            var folder = Path.Combine(Path.GetTempPath(), "obsalin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Program.CreateWindow reads this static path, so each test's window loads the session
            // of its own folder.
            sessionFile = Program.SessionFile = Path.Combine(folder, "session.json");
            return folder;
        }

        public static string Page(string folder, string name, string heading)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, "<html><body><h1>" + heading + "</h1></body></html>");
            return new Uri(path).AbsoluteUri;
        }

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static async Task WaitFor(Func<bool> condition, int seconds = 60)
        {
            // Checks every 50 ms; with the default 60 s the assert fails once waited reaches
            // 60000, after 1200 delays.
            for (var waited = 0; condition() == false; waited += 50)
            {
                Assert.True(waited < seconds * 1000, "waited in vain");
                await Task.Delay(50);
            }
        }

        public static async Task<T> WhenShown<T>() where T : Form
        {
            await WaitFor(() => Application.OpenForms.OfType<T>().Any(f => f.Visible));
            return Application.OpenForms.OfType<T>().First(f => f.Visible);
        }
    }
}
