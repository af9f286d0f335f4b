namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal enum UserDetailsTimesheetValidationType
    {
        NoValidation,
        Full,
        Warning,
        Blocking
    }
}
