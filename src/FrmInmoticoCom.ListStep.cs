/*
 * Walks a paged result list in the WebView2 browser held by Driver and adds one LeadTarget per new
 * extension ID to Session.Targets. Each pass finds the list container, reads a name and URL from
 * each item, and takes the ID from the URL. It then finds the pager, reads the current page number
 * and clicks through to the next page. Every XPath comes from App.ProsesCode and falls back to a
 * built-in default when that returns empty. The loop ends when the target limit is reached, when
 * no next page is found, or when an element is missing or an exception is thrown.
 */
using Obsalin.Shared;
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
	public partial class FrmInmoticoCom : FrmWithCallBack
	{
		private async Task ScrapeAsync()
		{
			// Holds the last stage reached, so the catch block can report where a failure
			// happened. The numbers skip 1 and 6.
			int step = 0;
			// One DataList is shared by all items. Name and Url change only when a title is found,
			// so an item with no title keeps the previous item's values, and the ID check below
			// then sees them as already present.
			var data = new DataList();
			try
			{
				while (true)
				{
					// Each pass starts with a fixed five-second pause, including the pass that
					// follows a page change.
					await Task.Delay(5000);
					step = 2;
					if (IsDevelopment)
					{
						App.IsiListKode(ToolId, 201, Module1.SERT("", 1182985946), Module1.SERT("", 1674275046));
					}
					var xPath = App.ProsesCode(ToolId, Module1.SERT("", 2042867350));
					if (xPath.IsNullOrEmpty())
					{
						xPath = Module1.SERT("ᄬᄬᅧᅪᅵᅘᅃᅪᅧᄾᄤᅱᅦᅰᅶᅯᅷᅢᅧᅬᅰᅑᅪᅤᅫᅷᄤᅞ", 616894723);
					}
					var container = await Driver.WaitForXPathAsync(xPath, default);
					// A missing container or an empty item list calls StopScrape and leaves the
					// loop. The pager exits below log the limit text instead and do not call
					// StopScrape.
					if (container == null)
					{
						AddLog(Module1.SERT("", 586412014), Module1.SERT("ⓗ⓰⓸⓱", 92021918), true);
						StopScrape();
						break;
					}
					step = 3;
					if (IsDevelopment)
					{
						App.IsiListKode(ToolId, 201, Module1.SERT("ᓥᓇᓖᓮᓋᓑᓖᓽᓮᓋᓑᓖᓫᓖᓇᓏ", 156964002), Module1.SERT("", 1225969157));
					}
					var itemXpath = App.ProsesCode(ToolId, "");
					if (itemXpath.IsNullOrEmpty())
					{
						itemXpath = Module1.SERT("", 952038398);
					}
					var items = await container.XPathAsync(itemXpath);
					if (items.Length == 0)
					{
						AddLog(Module1.SERT("", 857104203), Module1.SERT("훹훞훖훟", 1514329776), true);
						StopScrape();
						break;
					}
					step = 4;
					foreach (var item in items)
					{
						// Once the limit is reached, `continue` skips the rest of this page's
						// items. The loop itself ends at the step 11 check.
						if (Session.Targets.Count >= Session.TargetLimit)
						{
							continue;
						}
						await item.EvaluateFunctionAsync(Module1.SERT("", 1513808019));
						step = 5;
						if (IsDevelopment)
						{
							App.IsiListKode(ToolId, 201, Module1.SERT("ყჅეწ\u10C9დეჿჵგ\u10CC", 910823584), Module1.SERT("", 723169766));
						}
						var titleXpath = App.ProsesCode(ToolId, Module1.SERT("", 1211620013));
						if (titleXpath.IsNullOrEmpty())
						{
							titleXpath = Module1.SERT("෨෩෩ථ෴෩෩ට", 2107575750);
						}
						var titles = await item.XPathAsync(titleXpath);
						if (titles.Length > 0)
						{
							data.Name = await titles[0].EvaluateFunctionAsync<string>(Module1.SERT("", 1677014294), titles[0]);
							data.Url = await titles[0].EvaluateFunctionAsync<string>(Module1.SERT("", 1665726712), titles[0]);
						}
						step = 7;
						if (!string.IsNullOrEmpty(data.Url))
						{
							step = 8;
							// Split cuts the URL at each separator, and Last keeps the final
							// piece. A fixed substring is then removed from that piece to give the
							// ID.
							var extId = data.Url.Split(Module1.SERT("\u17EF", 2115311552), StringSplitOptions.None).Last();
							extId = extId.ReplaceByEmpty(Module1.SERT("", 296327266));
							// IDs already in Session.Targets are not added again, so an entry that
							// shows up on several pages is added only once.
							if (Session.Targets.Where(x => x.ExtensionID == extId).Count() == 0)
							{
								Session.Targets.Add(new LeadTarget(extId, data.Name, data.Url, ToolCode, Session.SearchKeyword));
							}
						}
					}
					step = 9;
					if (Session.IsDebug)
					{
						AddLog(string.Format(Module1.SERT("ŶŇŁŃĆŝĖśĆċĆŝėśĆŃŊŃŋŃňŒŕĆċĆŷœŃœŃĆŝĔśĆłŇŒŇ", 1976369446), Session.Page, items.Length, Session.Targets.Count), Module1.SERT("둹둞둖둟", 1058649136), true);
					}
					step = 10;
					if (IsDevelopment)
					{
						App.IsiListKode(ToolId, 201, Module1.SERT("", 1845917548), Module1.SERT("ልልቆቋቔቹቢቋቆሟህቒቃቅቋቌቃቁቋቍቌህቿ", 1801064994));
					}
					var pagerXpath = App.ProsesCode(ToolId, Module1.SERT("", 596752471));
					if (pagerXpath.IsNullOrEmpty())
					{
						pagerXpath = Module1.SERT("", 887324063);
					}
					var pagers = await WebView2Helper.FindElementsSafe(Driver, pagerXpath, true);
					if (pagers.Length == 0)
					{
						AddLog(BaseConfig<TranslationText>.Current.LimitResults, Module1.SERT("", 87482304), true);
						break;
					}
					step = 11;
					// The limit is checked again only after a whole page has been read, so no
					// navigation happens once it is reached.
					if (Session.Targets.Count >= Session.TargetLimit)
					{
						break;
					}
					if (IsDevelopment)
					{
						App.IsiListKode(ToolId, 201, Module1.SERT("", 1307597583), Module1.SERT("", 1205366647));
					}
					var currentPageXpath = App.ProsesCode(ToolId, Module1.SERT("", 1614460601));
					if (currentPageXpath.IsNullOrEmpty())
					{
						currentPageXpath = Module1.SERT("", 1661823746);
					}
					step = 12;
					// The current page number and the next-page link are both looked up inside the
					// last pager element found.
					var currentPage = await pagers.Last().XPathAsync(currentPageXpath);
					if (currentPage.Length == 0)
					{
						AddLog(BaseConfig<TranslationText>.Current.LimitResults, Module1.SERT("", 2097026700), true);
						break;
					}
					step = 13;
					var pageNumber = await currentPage[0].EvaluateFunctionAsync<string>(Module1.SERT("", 1377495049), currentPage[0]);
					step = 14;
					// int.Parse throws on text that is not a number, and the catch block reports
					// this as step 14. For example, "3" becomes "4".
					var nextPage = int.Parse(pageNumber) + 1;
					pageNumber = nextPage.ToString();
					if (IsDevelopment)
					{
						App.IsiListKode(ToolId, 201, Module1.SERT("", 193542563), string.Concat(Module1.SERT("", 586536720), pageNumber, Module1.SERT("噲噼嘈", 1928746581)));
					}
					step = 15;
					var nextPageXpath = App.ProsesCode(ToolId, Module1.SERT("", 949408998));
					// With no configured XPath, the default is built around the new page number. A
					// configured XPath has its placeholder replaced by that number.
					if (nextPageXpath.IsNullOrEmpty())
					{
						nextPageXpath = string.Concat(Module1.SERT("", 1020146931), pageNumber, Module1.SERT("擴擺撎", 1348756691));
					}
					else if (nextPageXpath.Contains(Module1.SERT("㌤㌏㌾㌸㌺㌖㌱㌢", 1327575903)))
					{
						nextPageXpath = nextPageXpath.Replace(Module1.SERT("", 714169718), pageNumber);
					}
					var nextPageElms = await pagers.Last().XPathAsync(nextPageXpath);
					if (nextPageElms.Length > 0)
					{
						step = 16;
						await nextPageElms[0].EvaluateFunctionAsync(Module1.SERT("", 1138641917));
						// The wait is a random number of seconds between the configured minimum
						// and maximum, times 1000 for milliseconds.
						var interval = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
						await Task.Delay(interval * 1000);
						await nextPageElms[0].EvaluateFunctionAsync(Module1.SERT("", 1282597251));
						// Session.Page goes up only after a next-page link was found and
						// evaluated, and the debug log reads it.
						Session.Page++;
						continue;
					}
					AddLog(BaseConfig<TranslationText>.Current.LimitResults, Module1.SERT("", 1909513165), true);
					break;
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged with its step and message and is not rethrown, so the
				// task finishes normally without calling StopScrape.
				AddLog(string.Format(Module1.SERT("", 1682852127), step, ex.Message), Module1.SERT("ᇾᇉᇉᇔᇉ", 1102385595), true);
			}
		}
	}
}
