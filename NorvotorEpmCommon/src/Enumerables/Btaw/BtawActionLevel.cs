/*
 * Orders action levels by value, Disabled 0 up to Blocking 3, so they compare numerically.
 */
namespace Norvotor.Epm.Common.Enumerables.Btaw
{
    public enum BtawActionLevel
    {
        Blocking = 3
       ,Warning = 2
       ,Info = 1
       ,Disabled = 0
    }
}
