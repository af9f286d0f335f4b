// Stand-in for Microsoft.Security.Application.AntiXss (Microsoft Anti-Cross Site Scripting Library):
// GetSafeHtmlFragment hands on to HtmlSanitizer (NuGet), which removes scripts, event handlers and unsafe URLs.
using Ganss.Xss;

namespace Microsoft.Security.Application
{
    public static class AntiXss
    {
        private static readonly HtmlSanitizer Sanitizer = new HtmlSanitizer();

        public static string GetSafeHtmlFragment(string input)
        {
            return string.IsNullOrEmpty(input) ? input : Sanitizer.Sanitize(input);
        }
    }
}
