namespace Norvotor.Epm.Common.Enumerables.Peregrine
{
    public enum FilterType
    {
        New
       , Default
       , Custom
    }
}
