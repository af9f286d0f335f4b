/*
 * Numbers value kinds from String at 1, so default 0 matches no member.
 */
namespace Norvotor.Epm.Common.Enumerables.Configuration
{
    public enum ValueTypes
    {
        String = 1
       , Decimal
       , Bool
       , DateTime
    }
}
