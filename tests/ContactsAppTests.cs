/*
 * Tests the contacts app against the shared web front end fixture of the "web" collection. Because
 * xUnit builds the class anew for each test, the constructor rewrites the farm's single
 * AppInstance every time: it moves the database port and points AppUrl at the front end. One test
 * replays the host's app redirect form; the other posts handmade context tokens that must be
 * refused.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace ObbeNor.Tests
{
    [Collection("web")]
    public class ContactsAppTests
    {
        const string AppPage = "contacts/Pages/Default.aspx";
        readonly WebFrontEnd web;

        public ContactsAppTests(WebFrontEnd web)
        {
            this.web = web;
            XDocument farm = XDocument.Load(web.Farm.Path);
            XElement app = farm.Descendants("AppInstance").Single();
            app.SetAttributeValue("Database", ((string)app.Attribute("Database")).Replace("127.0.0.1,1433;", "127.0.0.1,14330;"));
            app.SetAttributeValue("AppUrl", web.Url(AppPage));
            farm.Save(web.Farm.Path);
        }

        /// <summary>
        /// UploadValues sends the form as a POST and the reply is decoded as UTF-8. A non-success
        /// status comes back as a WebException, which the refusal test catches.
        /// </summary>
        string Open(NameValueCollection form)
        {
            using (var client = new WebClient())
                return Encoding.UTF8.GetString(client.UploadValues(web.Url(AppPage), form));
        }

        /// <summary>
        /// For example, the bytes FB FF encode to "+/8=", which becomes "-_8" once the padding is
        /// dropped and the two symbols are swapped.
        /// </summary>
        static string Base64Url(byte[] data)
        {
            return Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        [Fact]
        public void AppOpenedFromTheHostListsTheContacts()
        {
            // Fetches the redirect page and copies every name and value pair from its form fields,
            // HTML-decoded. It then posts them to the app as a browser would when submitting that
            // form.
            string redirect = web.Get("portal.example/_layouts/15/appredirect.aspx?instance_id=9d0e1f2a-3b4c-4d5e-8f6a-7b8c9d0e1f2a");
            var form = new NameValueCollection();
            foreach (Match field in Regex.Matches(redirect, "name=\"([^\"]+)\" value=\"([^\"]*)\""))
                form[field.Groups[1].Value] = WebUtility.HtmlDecode(field.Groups[2].Value);
            string page = Open(form);
            Assert.Contains("<td>1</td><td>Nora</td><td>Lindqvist</td><td>nora@contacts.example</td>", page);
            Assert.Contains("<td>3</td><td>Alice</td><td>Smith</td>", page);
        }

        [Fact]
        public void RequestsWithoutAValidContextTokenAreRefused()
        {
            // Whole seconds since the Unix epoch, the unit of the nbf and exp claims.
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            // Builds an HS256 JWT. The header and payload are base64url-encoded and joined by a
            // dot, and the HMAC-SHA256 of that ASCII text, made with the base64-decoded key, is
            // appended as the third part. The token becomes valid one minute before now and
            // expires at the given time.
            Func<long, string, string> token = (expires, secret) =>
            {
                string unsigned = Base64Url(Encoding.UTF8.GetBytes("{\"typ\":\"JWT\",\"alg\":\"HS256\"}")) + "." + Base64Url(Encoding.UTF8.GetBytes(
                    "{\"aud\":\"5c2b9a10-3e4f-4d6a-8b7c-1f0e2d3c4b5a/127.0.0.1:18080@realm\",\"nbf\":" + (now - 60) + ",\"exp\":" + expires + "}"));
                using (var hmac = new HMACSHA256(Convert.FromBase64String(secret)))
                    return unsigned + "." + Base64Url(hmac.ComputeHash(Encoding.ASCII.GetBytes(unsigned)));
            };
            const string Secret = "c2FzcdU4QR1bMMAtTD9hv242UBD5um7vsARvFwWfWs==";
            // The three cases are: no token at all; a token signed with the right key that expired
            // a minute ago; and a token valid for ten more minutes but signed with a different
            // key.
            foreach (string refused in new[] { null, token(now - 60, Secret), token(now + 600, Convert.ToBase64String(Encoding.ASCII.GetBytes("another secret"))) })
            {
                var form = new NameValueCollection { { "SPHostUrl", "http://portal.example" } };
                if (refused != null)
                    form["SPAppToken"] = refused;
                var error = Assert.Throws<WebException>(() => Open(form));
                // Every refused request must end as HTTP 500, not as a successful page.
                Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
            }
        }
    }
}
