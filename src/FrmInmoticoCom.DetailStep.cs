/*
 * Visits each queued target page in the session, reads lead fields from it in the embedded
 * browser, and adds each new lead to the results. Before each lookup, App.ProsesCode supplies the
 * selector or script text, and a built-in string is used when it returns empty; in development
 * mode App.IsiListKode is called first with ToolId and 201. Duplicates are checked twice, first by
 * the extracted id and then by the final ExtId, and a duplicate removes its matching targets and
 * skips the lead. Session.IsProcessing is polled between stages so the run can stop early. After
 * the loop the scrape is stopped, the session saved, and the method waits for results to settle
 * before reporting completion.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Mapster;

using Newtonsoft.Json;

using Sunny.UI;

using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmInmoticoCom : FrmWithCallBack
    {
        /// <summary>
        /// Declared async void, so callers cannot await it or observe its failures; every exception
        /// inside is caught and logged by the outer catch instead of propagating.
        /// </summary>
        private async void ScrapeDetails()
        {
            // step is raised at checkpoints and never reset per target, so the catch log reports
            // the last checkpoint reached in the failing iteration.
            int step = 0;
            Session.LastProcess = "";
            // Holds the URL of the most recently visited target so the browser can be sent back to
            // it after the loop.
            string lastUrl = "";

            try
            {
                // One progress object is shared by every LeadContext created in the loop; its
                // Total drives the UI counter.
                var progress = new ScrapeProgress();
                progress.Form = this;
                step = 1;
                int i = 0;
                progress.Total = Session.Targets.Count;
                // Invoke runs ShowTotal on the form's UI thread.
                Invoke(new Action(progress.ShowTotal));
                step = 2;

                // Iterates over a snapshot because the loop body calls RemoveAll on
                // Session.Targets, and changing a List while enumerating it throws.
                var targets = Session.Targets.ToList();
                foreach (var target in targets)
                {
                    var context = new LeadContext();
                    context.Progress = progress;

                    // A stop request returns straight away, which also skips StopScrape, the
                    // session save and the completion dialog after the loop.
                    if (Session.IsProcessing == false)
                        return;

                    step = 3;
                    // Mapster builds a new Lead from the target's fields, so the edits below work
                    // on the lead rather than on the target entry.
                    context.Lead = target.Adapt<Lead>();
                    var lead = context.Lead;
                    // i is the 1-based position used in the log, e.g. the third target logs 3
                    // against progress.Total.
                    i++;
                    lastUrl = lead.Url;

                    AddLog(string.Format("◊▁◌░▙◊▀◌▞◊▃◌▘░▋░◊▂◌", BaseConfig<TranslationText>.Current.GetDetail, i, progress.Total, lead.Name), "뾾뾙뾑뾘", true);

                    // Waits up to 30000 ms for the page to load before any field is read.
                    await Browser.NavigateAndWaitAsync(lead.Url, 30000);

                    if (Session.IsProcessing == false)
                        return;

                    step = 5;
                    string id = "";
                    // ExtId and Name are cleared so that values copied from the target never
                    // survive; the name and id fallbacks below depend on them being empty when the
                    // page has no value.
                    lead.ExtId = null;
                    lead.Name = null;
                    lead.Category = Session.Category;
                    step = 6;

                    string varScript;
                    bool skip = false;

                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, "┽┟┎┾┟┎┛┓┖┥┹┕┗┊┛└┃┸┕│", "");
                    }

                    varScript = App.ProsesCode(ToolId, "");
                    if (varScript.IsNullOrEmpty())
                    {
                        varScript = "ᠲᠴᠶᠳ᠍ᠮᠰᠯ᠋ᠯᠦᠠᠢ᠌᠎ᠢᠤᠬᠱᠨᠡᠢᠨᠴᠦᡇᡳᡲ᠌᠎ᡳᠦᡷᠠᡴᡊᡰᡭ᠌᠋᠌᠌᠌᠌᠌᠌᠍᠍᠍᠎᠏ᡊᡶᡩ᠌᠌᠎᠎᠍᠏ᡒᡲᡣ᠋᠌᠌᠌᠌᠌᠌᠍᠍᠍᠎᠏ᡬᡩᡬ";
                    }

                    // When the element does not appear within 30 s the target is logged and
                    // skipped; continue also skips the random delay at the end of the loop, so the
                    // next page loads immediately.
                    var profile = await Driver.WaitElementSafe(varScript, true, 30000);
                    if (profile == null)
                    {
                        AddLog("", "贔贳贻贲", true);
                        continue;
                    }

                    await profile.EvaluateFunctionAsync("");
                    step = 7;

                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, "", "");
                    }

                    varScript = App.ProsesCode(ToolId, "");
                    if (varScript.IsNullOrEmpty())
                    {
                        varScript = "ᡞᡟᡟ᠒ᠫ᠓\u181F\u181E᠄᠑᠙\u181E᠃ᡘ᠄᠕᠈᠄ᡘᡙᡜᡗᠵ\u181D᠀᠂᠕᠃᠑ᡊᡐᡗᡙᠭᡟᡞᡞ";
                    }

                    // The XPath runs relative to profile, and only the first match is used.
                    var names = await profile.XPathAsync(varScript);
                    if (names.Length > 0)
                    {
                        lead.Name = await names[0].EvaluateFunctionAsync<string>("", names[0]);
                        // Keeps only the text after the last separator.
                        lead.Name = lead.Name.Split("", StringSplitOptions.None).Last();
                    }

                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, "", "");
                    }

                    varScript = App.ProsesCode(ToolId, "");
                    if (varScript.IsNullOrEmpty())
                    {
                        varScript = "䴥䴮䴯䴲䴷䴷䴍䴔䴫䴫䴗䴬䴗䴸䴤䴗䴕䴒䴟䴏䴸䴮䴩䴤䴥䴣䴎䴊䴟䴏䴗䴥䴦䴦";
                    }

                    var usernames = await profile.XPathAsync(varScript);
                    if (usernames.Length > 0)
                    {
                        lead.Username = await usernames[0].EvaluateFunctionAsync<string>("", usernames[0]);
                        lead.Username = lead.Username.Split("", StringSplitOptions.None).Last();
                        // When the page gave no name, the username is promoted to Name and
                        // Username is cleared, so the value is not stored twice.
                        if (lead.Name.IsNullOrEmpty())
                        {
                            lead.Name = lead.Username;
                            lead.Username = null;
                        }
                    }

                    if (IsDevelopment)
                    {
                        App.IsiListKode(ToolId, 201, "", "");
                    }

                    varScript = App.ProsesCode(ToolId, "");
                    if (varScript.IsNullOrEmpty())
                    {
                        varScript = "";
                    }

                    var ids = await profile.XPathAsync(varScript);
                    if (ids.Length > 0)
                    {
                        id = await ids.First().EvaluateFunctionAsync<string>("", ids.First());
                        // An empty id marks the lead as skipped without removing its target, so
                        // the target stays in Session.Targets.
                        if (string.IsNullOrEmpty(id))
                        {
                            skip = true;
                        }
                        else
                        {
                            // Keeps the last '/'-separated segment; for example "a/b/123" gives
                            // "123".
                            var parts = id.Split('/');
                            if (parts.Length > 0)
                            {
                                lead.ExtId = parts.Last();
                                lead.ExtId = lead.ExtId.ReplaceByEmpty("");

                                // First duplicate check, made against the already collected
                                // results using the page id; on a match every target satisfying
                                // IsSameTarget is removed.
                                var dupe = Result.Datas.Where(context.IsSameId).FirstOrDefault();
                                if (dupe != null)
                                {
                                    AddLog(string.Format("{0} {1} {2}", step, lead.Url, BaseConfig<TranslationText>.Current.DuplicateData), "烄烣烫烢", true);
                                    Session.Targets.RemoveAll(context.IsSameTarget);
                                    skip = true;
                                }
                            }
                        }
                    }

                    // The remaining fields are read only for leads that have not been skipped.
                    if (skip == false)
                    {
                        step = 11;

                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId, 201, "", "");
                        }

                        varScript = App.ProsesCode(ToolId, "");
                        if (varScript.IsNullOrEmpty())
                        {
                            varScript = "◌░▛◊▀◌▉░◊░▉▊▉◌▞◊▂░▉▊◌░▊◊▓▒◌▊◊▓▔◌▖▙◊▚▐◌▖▙░▙▋◊▙▌▋▙◌░▘▊▙◌░▙▘◊▚▊◌▃▙▋◊▄▌◌░";
                        }

                        // Unlike the XPath lookups, this search goes through Driver rather than
                        // being scoped to profile.
                        var addressElement = await Driver.FindElementSafe(varScript, true);
                        if (addressElement != null)
                        {
                            var address = await addressElement.EvaluateFunctionAsync<string>("뭟뭖뭕뭌", addressElement);
                            lead.Address = address;
                            // City is taken as the last segment of the full address.
                            lead.City = address.Split("镻", StringSplitOptions.None).Last();
                            lead.Country = "ثیَɍɍɖɖɌɌʂɌɌɋɒʂɌʈďɔɌɌɅɍɌɅʅɇʉɖɘɚɍʈʅɌʔɌɌʂɌʒďʈʉɍɘɘɌʂʏďʂɍʉʂɌɔɆɌɌʉɍɋɌɅɍʉʅɌɍɍɌʅ";
                        }

                        step = 12;

                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId, 201, "", "");
                        }

                        varScript = App.ProsesCode(ToolId, "");
                        if (varScript.IsNullOrEmpty())
                        {
                            varScript = "â¸¹â¸¢â¸£âμâ¼âꛗꛑꛜꛁꛎꛌꛜꛏꛁꛘꛁꛌ᠋⸹ⷩ⷟ⷮⷲⷪ⷟ⷣⷧⷥⷮⷦⷜⷻⷆ᠏ⷻⷽⷪ⸹ⷊⷋ⸹ⷅⷜⷛⷥⷮⷮⷜ⸹ⷨ⸹ⷳⷙⷋⷘ⸹ⷓⷑⷥⷻ᠋᠏᠏ⷆⷐⷛⷝ᠋ⷜⷱⷻ᠌ⷄⷜⷡⷣⷤⷻⷝⷻⷰⷄⷪⷊⷹⷋⷘⷩⷴⷜⷤⷡ⸹ⷞⷨ⸹᠏ⷯ";
                        }

                        var phones = await profile.XPathAsync(varScript);
                        if (phones.Length > 0)
                        {
                            lead.Phone = await phones[0].EvaluateFunctionAsync<string>("ⁱ⁳⁷⁰ⁱₗⁱ⁳ⁱ⁺⁻ⁱⁿⁱ⁲⁺ⁱⁱⁱ⁳ⁱ⁰ⁱⁿⁱₜⁱ⁺⁻ⁱ⁳ⁱₜⁱⁱⁱ⁳ⁱₛⁱₒⁱₔ⁲ⁱₗⁱⁱⁱ⁳⁲ₜⁱ⁻ⁱⁿ⁲ⁱⁿⁱⁿⁱⁿⁱⁿ⁲ₜⁱⁱⁱⁱ⁳ⁱ⁺ⁱⁿⁱๅⁿⁿ⁲⁻ⁱₜⁱ⁰ⁱⁿ⁲ๅⁿ-ຼⁿሃຼ๋ຼ็ⁿຼ็ຼⁿ", phones[0]);
                            // Keeps the text before the first separator.
                            lead.Phone = lead.Phone.Split("硅", StringSplitOptions.None).First();
                            if (string.IsNullOrEmpty(lead.Phone) == false)
                            {
                                // The value is reduced to digits, a leading prefix is replaced,
                                // and only a non-empty result is passed to FormatPhone with the
                                // configured format and initial filter.
                                lead.Phone = lead.Phone.ExtractNumber();
                                if (lead.Phone.StartsWith("煞煛煝"))
                                {
                                    lead.Phone = lead.Phone.ReplaceFirst("㈡㈤㈢", "");
                                }
                            }
                            if (string.IsNullOrEmpty(lead.Phone) == false)
                            {
                                lead.Phone = StringHelper.FormatPhone(lead.Phone, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                            }
                        }

                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId, 201, "", "몳몲몲뫿뫆뫾뫲뫳뫩뫼뫴뫳뫮몵뫩뫸뫥뫩몵몴몱몺뫉뫸뫱면뫻뫲뫳뫲몧몽몺몴뫀몲몳몳");
                        }

                        varScript = App.ProsesCode(ToolId, "");
                        if (varScript.IsNullOrEmpty())
                        {
                            varScript = "뒟뒞뒞듓듪듒듞듟듅듐듘듟듂뒙듅듔듉듅뒙뒘뒝뒖듥듔득둘듗듞듟듞뒋뒑뒖뒘듬뒞뒟뒟";
                        }

                        var phones2 = await profile.XPathAsync(varScript);
                        if (phones2.Length > 0)
                        {
                            lead.Phone2 = await phones2[0].EvaluateFunctionAsync<string>("దౣ౾౽ౣద౭పభభదఱగద\u0C3Bష", phones2[0]);

                            if (string.IsNullOrEmpty(lead.Phone2) == false)
                            {
                                lead.Phone2 = lead.Phone2.ExtractNumber();
                                if (lead.Phone2.StartsWith("묿묺물"))
                                {
                                    lead.Phone2 = lead.Phone2.ReplaceFirst("바텀", "");
                                }
                            }
                            if (string.IsNullOrEmpty(lead.Phone2) == false)
                            {
                                lead.Phone2 = StringHelper.FormatPhone(lead.Phone2, Session.Cfg.PhoneFormat, Session.Cfg.FilterPhoneInitial);
                            }

                            // Both numbers are compared after formatting, so a second number equal
                            // to the first is dropped; when the first is empty the second is
                            // promoted, e.g. Phone empty and Phone2 "x" gives Phone "x" and Phone2
                            // null.
                            if (lead.Phone2 == lead.Phone)
                                lead.Phone2 = null;
                            if (lead.Phone.IsNullOrEmpty())
                            {
                                lead.Phone = lead.Phone2;
                                lead.Phone2 = null;
                            }
                        }

                        if (IsDevelopment)
                        {
                            App.IsiListKode(ToolId, 201, "", "");
                        }

                        step = 16;

                        varScript = App.ProsesCode(ToolId, "");
                        if (varScript.IsNullOrEmpty())
                        {
                            varScript = "ḉḒḚḥḓḖḖḏḓḏḚḓḖḔḖḔḖḈḒḋḈḚḓḔḖḑḚḈḈḋḓḙḓḐḚḑḖḚḖḙḙḙḙᴻᴺᴼᴽᴾᴻᴽᴿᴽᴾᴿᴺᴼᴵᴶᴿᴸᴷᴿᴷᴹᴷᴾᴺᴭᴬᴯᴬᴱᴬᴾᴰᴬᴲᴺᴱᴸᴺᴳᴾᴺᴿᴳᴷᴺᴻᴰᴺᴿᴴᴷᴺᴼᴷᴺᴾᴿᴹᴾᴿᴻᴾᴷᴾᴻᴹ";
                        }

                        var websiteElement = await Driver.FindElementSafe(varScript, true);
                        if (websiteElement != null)
                        {
                            lead.Website = await websiteElement.EvaluateFunctionAsync<string>("ⴱⴰⵍⵍⴰⵢⵉⴳⴰⴱⴰⵔⴰ⵿⵿ⴰⵍⵍⴰⵜⵔⴰⵢ", websiteElement);
                            lead.Website = lead.Website.Split("", StringSplitOptions.None).Last();
                        }

                        // When no page id was found, the fallback chain is phone, then email, then
                        // name, then a fixed string. Email is never set in this method, so it is
                        // only what Adapt copied from the target.
                        if (string.IsNullOrEmpty(lead.ExtId))
                        {
                            if (lead.Phone.IsNullOrEmpty() == false)
                            {
                                lead.ExtId = lead.Phone;
                            }
                            else if (lead.Email.IsNullOrEmpty() == false)
                            {
                                lead.ExtId = lead.Email;
                            }
                            else if (lead.Name.IsNullOrEmpty() == false)
                            {
                                lead.ExtId = lead.Name;
                            }
                            else
                            {
                                lead.ExtId = "؎؟؜؝";
                            }
                        }

                        // Because of the fixed last fallback, ExtId is non-empty on every path
                        // reaching here.
                        if (string.IsNullOrEmpty(lead.ExtId) == false)
                        {
                            // Second duplicate check through IsSameLead, which also catches leads
                            // whose ExtId came from a fallback rather than the page id.
                            var dupe = Result.Datas.FirstOrDefault(context.IsSameLead);
                            if (dupe != null)
                            {
                                AddLog(string.Format("{0} {1} {2}", step, lead.Url, BaseConfig<TranslationText>.Current.DuplicateData), "ᢃᢤ\u18ACᢥ", true);
                                Session.Targets.RemoveAll(context.IsDuplicateTarget);
                                skip = true;
                            }
                        }
                    }

                    if (skip == false)
                    {
                        step = 16;

                        if (string.IsNullOrEmpty(lead.ExtId) == false)
                        {
                            var result = new ResultContext();
                            result.Context = context;
                            step = 19;

                            // Targets matching IsDoneTarget are removed before the lead is added,
                            // so the saved session no longer lists them.
                            Session.Targets.RemoveAll(context.IsDoneTarget);
                            Result.AddData(lead);

                            // Fixed numeric values per field, handed with the context to
                            // ShowResult on the UI thread.
                            result.tabRes = new TabResult();
                            result.tabRes.Name = 250;
                            result.tabRes.Phone = 150;
                            result.tabRes.City = 170;
                            result.tabRes.Address = 100;
                            result.tabRes.Website = 100;
                            Invoke(new Action(result.ShowResult));
                            Session.LastUpdate = DateTime.Now;
                            // Saving after each lead keeps the persisted session in step with the
                            // results gathered so far.
                            SaveSession(false);

                            // The dynamic call site is created once and cached in
                            // CallSiteCache.MenuCountSite. Each later call reuses it to invoke a
                            // member on FrmMenu, resolved at runtime, passing Account and the
                            // current result count as a string.
                            if (FrmInmoticoCom.CallSiteCache.MenuCountSite == null)
                            {
                                var binder = Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.ResultDiscarded, "", null, typeof(FrmInmoticoCom), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[]
                                {
                                    Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null),
                                    Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null),
                                    Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null)
                                });
                                FrmInmoticoCom.CallSiteCache.MenuCountSite = System.Runtime.CompilerServices.CallSite<Action<System.Runtime.CompilerServices.CallSite, object, Account, string>>.Create(binder);
                            }
                            FrmInmoticoCom.CallSiteCache.MenuCountSite.Target(FrmInmoticoCom.CallSiteCache.MenuCountSite, FrmMenu, Account, Result.Datas.Count.ToString());
                        }

                        step = 17;
                        // The progress bar advances only for leads that were not skipped.
                        Invoke(new Action(() =>
                        {
                            Progres.Value += 1;
                        }));

                        step = 18;
                        if (Session.IsDebug)
                        {
                            AddLog(JsonConvert.SerializeObject(lead), "", true);
                        }

                        // A stop request here again bypasses the completion steps after the loop.
                        if (Session.IsProcessing == false)
                            return;
                    }

                    step = 19;
                    // Picks a pause between the configured minimum and maximum; for example, a
                    // draw of 5 waits 5000 ms. Skipped and duplicate targets also wait.
                    var seconds = new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax);
                    ShowWaiting(seconds);

                    await Task.Delay(seconds * 1000);
                }

                step = 20;
                // Reached only when every target has been visited without a stop request.
                StopScrape();
                timerSaveSetting.Enabled = false;
                Session.LastProcess = "";
                Session.LastUpdate = DateTime.Now;
                SaveSession(false);

                step = 21;
                int timeout = 10000;
                // Polls up to 10000 / 100 = 100 times at 100 ms, about 10 s at most, and stops as
                // soon as no result has Progres below 2.
                for (int wait = 0; wait < timeout / 100; wait++)
                {
                    if (Result.Datas.Count(x => x.Progres < 2) == 0)
                        break;

                    await Task.Delay(100);
                }

                step = 22;
                // Returns the browser to the last visited target page.
                Browser.WebView.CoreWebView2.Navigate(lastUrl);
                var message = BaseConfig<TranslationText>.Current.Completed.Replace("", ToolName);
                AddLog(message, "뭷뭐뭘뭑", true);
                ShowSuccessDialog(message, true);
            }
            catch (Exception ex)
            {
                // Logs the step and the message without rethrowing, so after a failure the scrape
                // is not stopped and the session is not saved here.
                AddLog(string.Format("ṵṗṆṶṗṆṓṛṞḒṁṆṗṂḒṉḂṏḒḈḒṉḃṏ", step, ex.Message), "葴葃葃葞葃", true);
            }
        }
    }
}
