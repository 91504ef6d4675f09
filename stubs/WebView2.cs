// Stand-in for Microsoft.Web.WebView2, whose control needs the Windows-only WebView2Loader.dll.
// It is no renderer: Navigate reads the page's text (file: or http:) and shows it as text; the
// DOM stand-in (DevToolsDom.cs) reads that text. Resource filters apply to the page itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All, Document }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2WebResourceRequest
    {
        public string Uri { get; internal set; }
    }

    public class CoreWebView2WebResourceResponse
    {
        public CoreWebView2WebResourceResponse(int statusCode, string reasonPhrase)
        {
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
        }

        public int StatusCode { get; }
        public string ReasonPhrase { get; }
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceRequest Request { get; internal set; }
        /// <summary>A response set here is used instead of loading the resource.</summary>
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2
    {
        private readonly List<KeyValuePair<Regex, CoreWebView2WebResourceContext>> filters = new List<KeyValuePair<Regex, CoreWebView2WebResourceContext>>();

        public string Source { get; private set; } = "about:blank";

        /// <summary>The text of the page that was loaded last.</summary>
        internal string Html { get; private set; } = "";

        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;

        /// <summary>Matches requests whose URI fits the pattern, where * stands for any run of characters.</summary>
        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            var pattern = "^" + Regex.Escape(uri).Replace("\\*", ".*") + "$";
            filters.Add(new KeyValuePair<Regex, CoreWebView2WebResourceContext>(new Regex(pattern, RegexOptions.IgnoreCase), resourceContext));
        }

        public void Navigate(string uri)
        {
            Source = uri;
            var args = new CoreWebView2NavigationCompletedEventArgs();
            var request = new CoreWebView2WebResourceRequestedEventArgs { Request = new CoreWebView2WebResourceRequest { Uri = uri } };
            if (filters.Any(f => f.Key.IsMatch(uri) && (f.Value == CoreWebView2WebResourceContext.All || f.Value == CoreWebView2WebResourceContext.Document)))
            {
                WebResourceRequested?.Invoke(this, request);
            }
            try
            {
                Html = request.Response != null ? "" : Load(new Uri(uri));
                args.IsSuccess = request.Response == null;
            }
            catch (Exception ex) when (ex is IOException || ex is WebException || ex is UriFormatException || ex is UnauthorizedAccessException)
            {
                Html = "";
            }
            NavigationCompleted?.Invoke(this, args);
        }

        private static string Load(Uri uri)
        {
            if (uri.IsFile) return File.ReadAllText(uri.LocalPath);
            using (var client = new WebClient()) return client.DownloadString(uri);
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    /// <summary>Shows the address and the text of the page that its CoreWebView2 loaded.</summary>
    public class WebView2 : Control
    {
        private readonly TextBox view = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };

        public WebView2()
        {
            Controls.Add(view);
            CoreWebView2.NavigationCompleted += (s, e) => view.Text = CoreWebView2.Source + Environment.NewLine + Environment.NewLine + CoreWebView2.Html;
        }

        public CoreWebView2 CoreWebView2 { get; } = new CoreWebView2();
    }
}
