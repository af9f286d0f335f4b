using System.Text;

using Nirvana.Core.Globalization;
using Nirvana.Core.Resources;


namespace Nirvana.Core.View
{
    /// <summary>
    /// Responsible for all view related utility methods.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Each message becomes one line. args[i] formats the i-th message that has text; null or
        /// empty messages are skipped and take no entry. For example, messages {"A", "", "B"} with
        /// args {x, y} give A formatted with x and B with y. Messages past args.Length are appended
        /// unformatted.
        /// </summary>
        internal static string GetTranslatedMessage(IViewWithResources viewWithResources, string[] messages, params object[][] args)
        {
            StringBuilder result = new StringBuilder();

            if (messages != null)
            {
                int i = 0;
                foreach (string message in messages)
                {
                    string translatedMessage = TranslateMessageCode(viewWithResources, message);
                    // TranslateMessageCode returns the code itself when nothing is found, so this
                    // is empty only for a null or empty message.
                    if (string.IsNullOrEmpty(translatedMessage))
                    {
                        translatedMessage = message;
                    }

                    if (!string.IsNullOrEmpty(translatedMessage))
                    {
                        // format parameters with message specific translatable values before adding to final result value.
                        if (args != null && i < args.Length)
                            result.AppendLine(GlobalizationManager.Format(translatedMessage, args[i++]));
                        else
                        {
                            result.AppendLine(translatedMessage);
                        }

                    }
                }
            }
            return result.ToString();
        }

        internal static string TranslateMessageCode(IViewWithResources viewWithResources, string code)
        {
            if (string.IsNullOrEmpty(code))
                return string.Empty;

            // Look in the array of strings in the specific view, since not all codes may be in the RuntimeResources...
            var translated = viewWithResources.GetGlobalResource(code) as string;

            // View resources take precedence. RTResources is used only when the view gives null,
            // an empty value or a non-string.
            if (string.IsNullOrEmpty(translated))
            {
                // Not found, so  look in the gloabl array
                translated = RTResources.ResourceManager.GetString(code);
            }

            

			if (translated != null && translated.Length != 0)
				return translated; // Succeeded
			
			// Falling back to the code itself means the user sees the raw code rather than an
			// empty line.
			return code; // Failed - return the original code to the user
        }
    }
}
