/*
 * Holds the integer sizes and timings and the text strings used as labels, titles and colors by a
 * validation, result and confirmation screen. The fields are plain and carry no data contract
 * attributes.
 */
namespace Norvotor.Epm.BusinessEntities.TsValidationChecks
{
    public class Labels
    {
        /// <summary>
        /// These four are the only integer fields. Everything from AutomaticScreenClosure down is a
        /// string, including the three result color values.
        /// </summary>
        public int Width;
        public int Height;
        public int AutomaticScreenClosureTime;
        public int MinimumWaitingTime;
        public string AutomaticScreenClosure;
        public string Title;
        public string Cancel;
        public string Close;
        public string Error;
        public string Submit;
        public string ScreenCreated;
        public string TimeSinceSend;
        public string ValidationTitle;
        public string ValidationCheckboxText;
        public string ValidationTimeSince;
        public string ValidationInformation;
        /// <summary>
        /// Result titles and result information texts each come in variants for no messages,
        /// warnings or information, and errors.
        /// </summary>
        public string ResultTitleNoMessages;
        public string ResultTitleWarning;
        public string ResultTitleError;
        public string ResultInformationValidationNoMessages;
        public string ResultInformationValidationInformationMessages;
        public string ResultInformationValidationErrorMessages;
        /// <summary>
        /// These three colors are kept as strings, one each for the ok, error and warning result
        /// states.
        /// </summary>
        public string ResultOkColor;
        public string ResultErrorColor;
        public string ResultWarningColor;
        public string ProgressTitle;
        public string ProgressInformation;
        public string ConfirmationTitleOk;
        public string ConfirmationTitleNok;
        public string ConfirmationInformationOk;
        public string ConfirmationInformationNok;
        public string ConfirmationCheckboxText;
        public string ValidationSucceeded;
    }
}
