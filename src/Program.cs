using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Obsalin
{
    public static class Program
    {
        /// <summary>The saved session: the settings, the run's targets, results and log.</summary>
        public static string SessionFile { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Obsalin", "session.json");

        /// <summary>Opens the tool window; the first argument is the page that its browser opens.</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(CreateWindow(args.Length > 0 ? args[0] : null));
        }

        public static FrmInmoticoCom CreateWindow(string url)
        {
            var cfg = new AppSettings();
            var session = File.Exists(SessionFile)
                ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile))
                : new AppSession("INMOTICOCOM", "Inmotico.com", cfg);
            return new FrmInmoticoCom(session, url);
        }
    }
}
