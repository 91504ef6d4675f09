// Stand-in for WebView2.DevTools.Dom, which is not served: DOM access over the page that the
// WebView2 stand-in loaded, with XPath evaluated by HtmlAgilityPack. It runs no JavaScript:
// evaluating a script does nothing and gives default.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;

namespace WebView2.DevTools.Dom
{
    public class WaitForSelectorOptions
    {
        /// <summary>Milliseconds to wait; 30000 when not given.</summary>
        public int? Timeout { get; set; }
    }

    /// <summary>The DOM of the page that a CoreWebView2 shows.</summary>
    public class DevToolsContext
    {
        private readonly CoreWebView2 coreWebView2;

        public DevToolsContext(CoreWebView2 coreWebView2)
        {
            this.coreWebView2 = coreWebView2;
        }

        public Task<DomElement[]> XPathAsync(string expression)
        {
            var document = new HtmlDocument();
            document.LoadHtml(coreWebView2.Html);
            return new DomElement(document.DocumentNode).XPathAsync(expression);
        }

        /// <summary>Gives the first element that the expression finds, looking again until the timeout; null when none came.</summary>
        public async Task<DomElement> WaitForXPathAsync(string expression, WaitForSelectorOptions options)
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                var found = (await XPathAsync(expression)).FirstOrDefault();
                if (found != null || clock.ElapsedMilliseconds >= (options?.Timeout ?? 30000)) return found;
                await Task.Delay(100);
            }
        }
    }

    public class DomElement
    {
        private readonly HtmlNode node;

        internal DomElement(HtmlNode node)
        {
            this.node = node;
        }

        public Task<DomElement[]> XPathAsync(string expression)
        {
            var nodes = node.SelectNodes(expression);
            return Task.FromResult(nodes == null ? new DomElement[0] : nodes.Select(n => new DomElement(n)).ToArray());
        }

        public Task EvaluateFunctionAsync(string script, params object[] args) => Task.CompletedTask;

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args) => Task.FromResult(default(T));
    }
}
