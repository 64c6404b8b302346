/*
 * Requests single web parts from the shared front end through the query string and checks their
 * HTML: list titles, a configuration prompt, repeated and encoded text, an encoded greeting, and
 * claim details that appear under only one of two host names.
 */
using Xunit;

namespace ObbeNor.Tests
{
    [Collection("web")]
    public class WebPartTests
    {
        readonly WebFrontEnd web;

        public WebPartTests(WebFrontEnd web)
        {
            this.web = web;
        }

        [Fact]
        public void ListOfItemsShowsTheTitlesOfTheConfiguredList()
        {
            // Query string values act as the part's settings; without SourceListTitle the part
            // asks to be configured.
            string page = web.Get("portal.example/WebPart.aspx?part=ListOfItems&SourceListTitle=Products");
            Assert.Contains("<td>Bike</td>", page);
            Assert.Contains("<td>Helmet</td>", page);
            Assert.Contains("Please configure this Web Part", web.Get("portal.example/WebPart.aspx?part=ListOfItems"));
        }

        [Fact]
        public void CustomWebPartRepeatsEncodedTextAndTakesAnOldSavedText()
        {
            string page = web.Get("portal.example/WebPart.aspx?part=CustomWebPart&TextToRenderTimes=%3Cb%3E&RepeatTimes=3");
            // The four-copy check rules out an extra repetition, and the entity form shows the
            // text is HTML-encoded before output.
            Assert.Contains("&lt;b&gt;&lt;b&gt;&lt;b&gt;", page);
            Assert.DoesNotContain("&lt;b&gt;&lt;b&gt;&lt;b&gt;&lt;b&gt;", page);
            // With only TextToRender given, the text is expected after the closing div and before
            // the end of the form, with any whitespace around it.
            Assert.Matches(@"</div>\s*Old\s*</form>", web.Get("portal.example/WebPart.aspx?part=CustomWebPart&TextToRender=Old"));
        }

        [Fact]
        public void ShowWelcomeGreetsTheCurrentUserWithAnEncodedName()
        {
            const string Page = "portal.example/WebPart.aspx?part=ShowWelcome";
            Assert.Contains("Welcome Alice Smith", web.Get(Page));
            // Putting markup into the farm's user name checks that the greeting encodes it; Get
            // restores the farm after the request.
            Assert.Contains("Welcome &lt;b&gt;Alice&lt;/b&gt;", web.Get(Page, farm => farm.Element("User").SetAttributeValue("Name", "<b>Alice</b>")));
        }

        [Fact]
        public void ShowCurrentUserListsClaimsOnlyForAClaimsSignIn()
        {
            // The intranet host must report a claims sign-in and the portal host an NTLM one, so
            // the same part is checked on both.
            string claims = web.Get("intranet.example/WebPart.aspx?part=ShowCurrentUserWebPart");
            Assert.Contains("<div>SPUser.LoginName: OBBENOR\\alice</div>", claims);
            Assert.Contains("<div>Identity Type: ClaimsIdentity</div>", claims);
            Assert.Contains("<div>ClaimType: http://schemas.xmlsoap.org/ws/2005/05/identity/claims/givenname - ClaimValue: Alice Smith", claims);

            string windows = web.Get("portal.example/WebPart.aspx?part=ShowCurrentUserWebPart");
            Assert.Contains("<div>Identity AuthenticationType: NTLM</div>", windows);
            Assert.DoesNotContain("<h2>Claims</h2>", windows);
        }
    }
}
