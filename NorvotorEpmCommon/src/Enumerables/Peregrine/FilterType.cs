/*
 * Lists filter kinds numbered implicitly from 0, so New is also the default value.
 */
namespace Norvotor.Epm.Common.Enumerables.Peregrine
{
    public enum FilterType
    {
        New
       , DefaultFilter
       , CustomFilter
       , Technical
       , Local
    }
}
