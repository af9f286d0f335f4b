// The BWin levels of the validation messages: 0 no check, 1 information, 2 warning (the timesheet can still be submitted), 3 rejected.
namespace Norvotor.Epm.Business.TsValidationChecks
{
    /// <summary>
    /// Values match a message's BWinValue; ValidateTimesheet counts rejections by comparing against
    /// Rejected.
    /// </summary>
    internal enum RuleSeverity
    {
        None = 0,
        Information = 1,
        Warning = 2,
        Rejected = 3
    }

    internal static class MessageConstants
    {
        /// <summary>An error the user may submit over (a warning level).</summary>
        internal const int msgErrorCanSubmitWithoutOverwrite = (int)RuleSeverity.Warning;
    }
}
