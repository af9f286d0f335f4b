namespace Norvotor.Epm.Common.Enumerables.Btaw
{
    public enum BtawActionLevel
    {
        Blocking = 3
       ,Warning = 2
       ,Information = 1
       ,Disabled = 0
    }
}
