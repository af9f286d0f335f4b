/*
 * Produces a localized message text for a validation or system message. The text template is read
 * from the message table for the requested language, falling back to the default language when
 * none is found. Its placeholders are filled with parameters formatted in the culture of the
 * language actually used. Only the listed message areas query the table; any other area yields an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Batch;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.ErrorMessage.ErrorMessageTableAdapters;

namespace Norvotor.Epm.Business
{
    internal class ErrorMessage : Operation
    {
        /// <summary>
        /// Locale identifier used when no message exists for the requested lcId; it then also
        /// becomes the formatting culture.
        /// </summary>
        private const int defaultLcId = 1033;

        public ErrorMessage(string instanceUrl, string epmConfigPath)
            :base(instanceUrl, epmConfigPath) { }

        internal string GetTranslated(ErrorMessageArea area, PwaValidationMessage messageName, int lcId, SourceOfAssignments sourceOfAssignments, params object[] parameters)
        {
            string messageText;
            // Tracks which language the text came from, so numbers and day names are formatted in
            // that language rather than the requested one.
            int numberLcId = lcId;

            // Any source other than Timesheet selects the "AC" message set.
            var assignment = sourceOfAssignments == SourceOfAssignments.Timesheet ? "TS" : "AC";

            switch (area)
            {
                case ErrorMessageArea.PWA: 
                case ErrorMessageArea.Timesheet: case ErrorMessageArea.System: case ErrorMessageArea.TSApproval:
                case ErrorMessageArea.Budget: case ErrorMessageArea.TsCheckedInAssignments: case ErrorMessageArea.TS_VALIDATION:
                    {
                        using (var adapter = new PwaValidationMessageTableAdapter(InstanceUrl, EpmConfigPath))
                        {
                            // DefaultIfEmpty turns zero rows into an empty string, while more than
                            // one matching row makes SingleOrDefault throw.
                            messageText = (from m in adapter.GetMessageByLcIdAndMessageName(lcId, messageName.ToString(), assignment) select m.Message).DefaultIfEmpty(string.Empty).SingleOrDefault();

                            // Se non riesce a trovare il messaggio tradotto nelle lingue supportate si rifà alla lingua di default
                            if ((string.IsNullOrEmpty(messageText)) && (lcId != defaultLcId))
                            {
                                // Single throws when the default language has no row either, so
                                // the ApplicationException below is reached only for an empty
                                // found text, or when lcId already was the default.
                                messageText = (from m in adapter.GetMessageByLcIdAndMessageName(defaultLcId, messageName.ToString(), assignment) select m.Message).Single();
                                numberLcId = defaultLcId;
                            }

                            if (string.IsNullOrEmpty(messageText))
                                throw new ApplicationException(string.Format("Message {0} not found for {1}", messageName, area.ToString()));

                            var culture = new CultureInfo(numberLcId);

                            var list = new List<object>();
                            foreach (var parameter in parameters)
                            {
                                var dayOfWeek = parameter as EpmDayOfWeek;

                                if (dayOfWeek != null)
                                {
                                    dayOfWeek.CultureInfo = culture;
                                    list.Add(dayOfWeek.ToString());
                                }
                                else if (parameter is decimal)
                                {
                                    // For example 3.456 becomes "3.46" and 4.00 becomes "4", using
                                    // the decimal separator of the chosen culture.
                                    var adjusted = ((decimal)parameter).ToString("0.##", culture);

                                    list.Add(adjusted);
                                }
                                else
                                {
                                    list.Add(parameter);
                                }
                            }

                            return string.Format(culture, messageText, list.ToArray());
                        }
                    }

                default: return "";
            }
        }
    }
}
