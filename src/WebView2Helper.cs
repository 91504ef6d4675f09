using System;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    /// <summary>
    /// XPath look-ups that give nothing instead of throwing: a bad expression or a page without
    /// the element is no error for the caller. Unless silent, the error goes to the debug output.
    /// </summary>
    public static class WebView2Helper
    {
        public static async Task<DomElement[]> FindElementsSafe(this DevToolsContext driver, string xpath, bool silent)
        {
            try
            {
                return await driver.XPathAsync(xpath);
            }
            catch (Exception ex)
            {
                Report(ex, xpath, silent);
                return new DomElement[0];
            }
        }

        public static async Task<DomElement> FindElementSafe(this DevToolsContext driver, string xpath, bool silent)
        {
            var elements = await driver.FindElementsSafe(xpath, silent);
            return elements.Length > 0 ? elements[0] : null;
        }

        public static async Task<DomElement> WaitElementSafe(this DevToolsContext driver, string xpath, bool silent, int timeout)
        {
            try
            {
                return await driver.WaitForXPathAsync(xpath, new WaitForSelectorOptions { Timeout = timeout });
            }
            catch (Exception ex)
            {
                Report(ex, xpath, silent);
                return null;
            }
        }

        private static void Report(Exception ex, string xpath, bool silent)
        {
            if (silent == false) App.Debug(xpath + ": " + ex.Message, "Error");
        }
    }
}
