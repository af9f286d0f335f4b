/*
 * Four validation levels, numbered implicitly 0 (None) to 3 (Blocking).
 */
namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal enum UserDetailsTimesheetValidationType
    {
        None,
        Full,
        Warning,
        Blocking
    }
}
