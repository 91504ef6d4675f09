using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using WebView2Control = Microsoft.Web.WebView2.WinForms.WebView2;

namespace Obsalin
{
    /// <summary>
    /// The tool window's browser: navigation that can be awaited, and URLs that it does not load.
    /// </summary>
    public class Browser
    {
        public Browser(WebView2Control webView)
        {
            WebView = webView;
        }

        public WebView2Control WebView { get; }

        /// <summary>Navigates and waits until the page has loaded, or at most the given milliseconds.</summary>
        public async Task NavigateAndWaitAsync(string url, int timeout)
        {
            var loaded = new TaskCompletionSource<bool>();
            void Completed(object sender, CoreWebView2NavigationCompletedEventArgs e) => loaded.TrySetResult(e.IsSuccess);
            WebView.CoreWebView2.NavigationCompleted += Completed;
            try
            {
                WebView.CoreWebView2.Navigate(url);
                await Task.WhenAny(loaded.Task, Task.Delay(timeout));
            }
            finally
            {
                WebView.CoreWebView2.NavigationCompleted -= Completed;
            }
        }

        /// <summary>Blocks every request whose URL fits one of the patterns (* stands for any text).</summary>
        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            foreach (var url in urls)
            {
                WebView.CoreWebView2.AddWebResourceRequestedFilter(url, context);
            }
            WebView.CoreWebView2.WebResourceRequested += (sender, e) => e.Response = new CoreWebView2WebResourceResponse(403, "Blocked");
        }
    }
}
