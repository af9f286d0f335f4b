/*
 * Tests the web layer inside a simulated ASP.NET request: validators and string rules, text boxes,
 * code-bound list controls, database page resources, diagnostics, navigation and authentication.
 * RequestTest's constructor builds a fresh HttpContext with an in-process session and the en-US
 * culture, and its Dispose clears HttpContext.Current. Test parallelization is off, so each test
 * gets its own request in turn. Its static constructor runs once, before any context exists, and
 * sets the application path and folder that System.Web reads its configuration from.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Nirvana.Common;
using Nirvana.Core.Common;
using Nirvana.Core.Navigation;
using Nirvana.Core.State;
using Nirvana.Data.Oracle.Localization;
using Nirvana.Web.Diagnostics;
using Nirvana.Web.Localization;
using Nirvana.Web.Security;
using Nirvana.Web.UI.WebControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nirvana.Web.Tests
{
    /// <summary>Each test runs in a fresh ASP.NET request with a session (what the Filter module sees).</summary>
    public abstract class RequestTest : IDisposable
    {
        static RequestTest()
        {
            // a site's application path and folder, where Mono's System.Web reads the configuration (System.Web.dll.config, unhosted)
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // Both values must be in place before the first HttpContext is built, which the static
            // constructor ensures.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Tests that do not pass a URL get a request for Default.aspx on localhost.
        /// </summary>
        protected RequestTest() : this("http://localhost/Default.aspx") { }

        protected RequestTest(string url)
        {
            // A fixed culture makes parsing and formatting the same on every machine; tests that
            // need another culture set it afterwards.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            var context = new HttpContext(new HttpRequest("Default.aspx", url, string.Empty), new HttpResponse(new StringWriter()));
            // Gives the request a new, writable, in-process session with a 20-minute timeout; the
            // placeholder test reaches it through StateManager.Session.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
        }

        public void Dispose()
        {
            // Clearing the current context keeps one test's request from leaking into the next.
            HttpContext.Current = null;
        }
    }

    public class ValidatorTests : RequestTest
    {
        private class EmailCheck : EmailValidator
        {
            /// <summary>
            /// Makes the protected OnServerValidate callable, so the rule can be checked without a
            /// page.
            /// </summary>
            public bool Check(string value) { return OnServerValidate(value); }
        }

        [Fact]
        public void EmailRuleRejectsDoubledSeparators()
        {
            var check = new EmailCheck();
            Assert.True(check.Check("jan.peeters@norvotor.be"));
            // Two separators in a row are refused, whether two dots or a dash and an underscore,
            // and so is a domain without a dot.
            Assert.False(check.Check("jan..peeters@norvotor.be"));
            Assert.False(check.Check("jan-_peeters@norvotor.be"));
            Assert.False(check.Check("jan.peeters@norvotor"));
        }

        [Fact]
        public void PhoneAndMobileRules()
        {
            Assert.True("010-12345678".IsTelephoneNumber());
            Assert.True("(0755)1234567-88".IsTelephoneNumber());
            // Too few digits fail the telephone rule.
            Assert.False("12-34".IsTelephoneNumber());
            Assert.True("138 0013 8000".IsMobilePhoneNumber());
            // This has the same digit count as the valid mobile number above but a different
            // prefix, so the mobile rule checks the leading digits.
            Assert.False("12800138000".IsMobilePhoneNumber());
        }

        [Fact]
        public void IdentityCardChecksDateAndCheckCharacter()
        {
            Assert.True("11010519491231002X".IsIdentityCardNumber());
            // Valid numbers are accepted in both the 18-character and the 15-character form.
            Assert.False("110105194912310021".IsIdentityCardNumber()); // wrong check character
            Assert.False("110105194913310028".IsIdentityCardNumber()); // month 13
            Assert.True("110105491231002".IsIdentityCardNumber());
        }

        [Fact]
        public void AccountNumberNeedsValidLuhnDigit()
        {
            Assert.True("4111 1111 1111 1111".IsAccountNumber());
            // Changing only the last digit is enough to fail the check.
            Assert.False("4111 1111 1111 1112".IsAccountNumber());
            Assert.False("12345".IsAccountNumber());
        }
    }

    public class TypedTextBoxTests : RequestTest
    {
        private class TypedDecimal : DecimalTextBox
        {
            /// <summary>
            /// ValueText is protected; this setter stands in for text a user would type.
            /// </summary>
            public string Typed { set { ValueText = value; } }
        }

        [Fact]
        public void ParsesTypedTextInTheUserCulture()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            var box = new TypedDecimal { ID = "amount" };
            // In de-DE the dot groups thousands and the comma marks decimals, so 1.234,5 parses as
            // 1234.5.
            box.Typed = "1.234,5";
            Assert.True(box.HasValue);
            Assert.Equal(1234.5m, box.Value);
            // Text that cannot be parsed leaves the box without a value, and Value then reads 0
            // instead of throwing.
            box.Typed = "twelve";
            Assert.False(box.HasValue);
            Assert.Equal(0m, box.Value);
        }

        private class ShownText : Nirvana.Web.UI.WebControls.TextBox
        {
            /// <summary>
            /// Reads the text of the control that is rendered in read-only mode.
            /// </summary>
            public string Shown { get { return ReadOnlyControl.Text; } }
        }

        [Fact]
        public void ReadOnlyShowsTheValueAsEncodedText()
        {
            var box = new ShownText { ID = "name", Value = "<b>Jan</b>" };
            box.ReadOnly = true;
            // Encoding is on by default, so markup in the value is shown as text.
            Assert.Equal("&lt;b&gt;Jan&lt;/b&gt;", box.Shown);
            // With HtmlEncodeLabel off, the value is passed through unchanged.
            box.HtmlEncodeLabel = false;
            box.Value = "<b>Piet</b>";
            Assert.Equal("<b>Piet</b>", box.Shown);
        }
    }

    public class ListControlTests : RequestTest
    {
        [Fact]
        public void DropDownListIsFilledFromTheCodeTable()
        {
            var list = new Nirvana.Web.UI.WebControls.DropDownList { ID = "country" };
            // These arguments give a list that starts with an empty item and holds only BE,
            // showing its English text.
            list.DataBind("Country", true);
            Assert.Equal(new[] { "", "BE" }, new[] { list.Items[0].Value, list.Items[1].Value });
            Assert.Equal("Belgium", list.Items[1].Text);

            var all = new Nirvana.Web.UI.WebControls.RadioButtonList { ID = "countries" };
            // These arguments give no empty item and both values, BE and NL.
            all.DataBind("Country", false, false);
            Assert.Equal(2, all.Items.Count);
            Assert.Equal("NL", all.Items[1].Value);
        }
    }

    public class ResourceProviderTests : RequestTest
    {
        [Fact]
        public void ReadsPageTranslationsFromTheDatabase()
        {
            var provider = new DataResourceProvider("Default.aspx", null, new DataResourceHelper());
            // The key Title finds the resource that is stored as TITLE.
            Assert.Equal("Welcome", provider.GetObject("Title", null));
            // An unknown key gives an empty string, while a null key throws.
            Assert.Equal(string.Empty, provider.GetObject("NoSuchKey", null));
            Assert.Throws<ArgumentNullException>(() => provider.GetObject(null, null));
        }

        [Fact]
        public void PlaceholdersOfTheSessionAreFilledIn()
        {
            // Placeholders come from the session entry localizationplaceholders, which maps each
            // token to the text that replaces it.
            StateManager.Session["localizationplaceholders"] = new Hashtable { { "{user}", "Jan" } };
            Assert.Equal("Hello Jan", DataResourceProvider.Resolve("Hello {user}", StateManager.Session.Placeholders()));
        }
    }

    public class DiagnosticsServiceTests : RequestTest
    {
        [Fact]
        public void PingsConfiguredDatabases()
        {
            var service = new DiagnosticsService();
            Assert.True(service.PingDatabase("Nirvana.Data.Oracle.Properties.Settings.NirvanaConnectionString"));
            // A configured but unreachable connection returns false, while a name missing from the
            // configuration throws.
            Assert.False(service.PingDatabase("Unreachable"));
            Assert.Throws<ConfigurationErrorsException>(() => service.PingDatabase("NotConfigured"));
        }

        [Fact]
        public void ListsThePostgreSqlDatabaseWithItsVersionAndTheUnreachableOneAsFailed()
        {
            // Keyed by connection name, so each database can be checked on its own.
            var databases = new DiagnosticsService().GetDatabaseInfoList().ToDictionary(d => d.ConnectionName);
            var nirvana = databases["Nirvana.Data.Oracle.Properties.Settings.NirvanaConnectionString"];
            Assert.Equal(new[] { "localhost/norvotor_epm", "norvotor" }, new[] { nirvana.DataSource, nirvana.UserId });
            Assert.True(nirvana.IsAvailable && nirvana.IsTransactional);
            // The version text begins with major.minor digits.
            Assert.Matches(@"^\d+\.\d+", nirvana.DatabaseVersion);
            var down = databases["Unreachable"];
            // A database that cannot be reached is neither available nor transactional, and it
            // reports an empty version.
            Assert.False(down.IsAvailable || down.IsTransactional);
            Assert.Equal(string.Empty, down.DatabaseVersion);
        }
    }

    /// <summary>The Filter module's navigation: NavigationManager on the container's WebNavigationProvider.</summary>
    public class NavigationTests : RequestTest
    {
        public NavigationTests()
        {
            // Replaces the base constructor's context with a hosted request for Error.aspx, so
            // paths map into the application folder.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("Error.aspx", string.Empty, new StringWriter()) /* hosted: maps paths in the application folder */);
        }

        [Fact]
        public void ErrorOnTheErrorPageIsServedWithoutRedirectAndHomeNeedsAHomeScenario()
        {
            Assert.False(NavigationManager.GoHome()); // no HomeScenario configured: the requested page is served
            Assert.True(NavigationManager.GoError()); // ErrorPage "Error" is ~/Error.aspx, the page requested
            // Serving the page in place means no redirect: status 200 and no redirect location.
            Assert.Equal(200, HttpContext.Current.Response.StatusCode);
            Assert.Null(HttpContext.Current.Response.RedirectLocation);
        }
    }

    public class AuthenticationTests : RequestTest
    {
        [Fact]
        public void RequestWithoutUserTokenIsRefused()
        {
            var provider = new WebAuthenticationProvider();
            // This request carries no user token, so the provider reports no authentication and
            // Authenticate throws.
            Assert.False(provider.IsAuthenticated);
            Assert.Throws<FrameworkException>(() => provider.Authenticate());
        }
    }
}
