/*
 * Checks rules that need no window: phone formatting, the safe XPath look-ups on a loaded page,
 * the lead and target matches of LeadContext, and how the user payload binds from JSON.
 */
using System.IO;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using WebView2.DevTools.Dom;
using Xunit;

namespace Obsalin.Tests
{
    /// <summary>The rules that the collecting jobs rest on, and the user payload's binding.</summary>
    public class RuleTests
    {
        // 붭 and 厰 enclose the country code in a phone format and 蟲 parts the initials: the
        // marks that the options dialog reads, hidden as the program keeps them.
        [Theory]
        [InlineData("0812345", "8蟲21", "+62812345")]
        [InlineData("62215551", "8蟲21", "+62215551")]
        [InlineData("0311234", "8蟲21", "")]
        [InlineData("0311234", "", "+62311234")]
        public void FormatPhoneWritesTheCountryCodeAndKeepsOnlyTheInitials(string phone, string initials, string expected)
        {
            // The code is +62 with digits 62: 0812345 loses its leading 0 and starts with 8;
            // 62215551 loses 62 and starts with 21; 0311234 becomes 311234, which fits neither
            // initial, so gives ""; with no initials it passes.
            Assert.Equal(expected, StringHelper.FormatPhone(phone, "Indonesia 붭+62厰", initials));
        }

        [Fact]
        public async Task TheSafeLookUpsGiveNothingInsteadOfThrowing()
        {
            var folder = Ui.NewPlace(out _);
            var page = new CoreWebView2();
            page.Navigate(Ui.Page(folder, "page.html", "Heading"));
            var driver = new DevToolsContext(page);
            // "//[" is no valid XPath, so the look-up throws and the helper gives an empty array
            // instead.
            Assert.Empty(await driver.FindElementsSafe("//[", true));
            Assert.Null(await driver.FindElementSafe("//h2", true));
            // The page has only an h1, so this wait polls until its 200 ms pass and gives null,
            // while the h1 below is found on the first try.
            Assert.Null(await driver.WaitElementSafe("//h2", true, 200));
            Assert.NotNull(await driver.WaitElementSafe("//h1", true, 200));
        }

        [Fact]
        public void DuplicatesAreFoundByIdAndTargetsByUrl()
        {
            var context = new FrmInmoticoCom.LeadContext { Lead = new Lead { ExtId = "7", Url = "https://a/7" } };
            Assert.True(context.IsSameId(new Lead { ExtId = "7" }));
            Assert.False(context.IsSameLead(new Lead { ExtId = "8" }));
            // A target with the lead's Url counts as done whatever its id; one with the lead's id
            // but another Url is no duplicate.
            Assert.True(context.IsDoneTarget(new LeadTarget("x", "n", "https://a/7", "T", "")));
            Assert.False(context.IsDuplicateTarget(new LeadTarget("7", "n", "https://a/8", "T", "")));
        }

        [Fact]
        public void AUserPayloadBindsAndAnIdBeyondIntFails()
        {
            var user = JsonConvert.DeserializeObject<IndonetworkUser>(
                "{\"data\":{\"id\":42,\"name\":\"Ana\",\"phone\":\"0812\",\"has_phone\":true,\"is_phone_visible\":true," +
                "\"is_business\":true,\"lang\":\"id\",\"locations\":[1],\"images\":[{\"url\":\"a.png\"}],\"showroom_address\":{\"city\":\"Bali\"}}}");
            Assert.Equal(42, user.data.id);
            Assert.Equal("Ana", user.data.name);
            Assert.Equal("0812", user.data.phone);
            Assert.True(user.data.has_phone && user.data.is_phone_visible && user.data.is_business);
            Assert.Single(user.data.images);
            Assert.NotNull(user.data.showroom_address);

            // Keys left out bind to the defaults: false for the flags and null for phone.
            var bare = JsonConvert.DeserializeObject<IndonetworkUser>("{\"data\":{\"id\":1}}");
            Assert.False(bare.data.has_phone || bare.data.is_phone_visible);
            Assert.Null(bare.data.phone);

            // 2147483648 is one past int.MaxValue, so binding it to the id throws.
            Assert.ThrowsAny<JsonException>(() => JsonConvert.DeserializeObject<IndonetworkUser>("{\"data\":{\"id\":2147483648}}"));
        }
    }
}
