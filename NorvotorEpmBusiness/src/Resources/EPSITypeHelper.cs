/*
 * Data-type tags with fixed numeric codes, 0 through 4.
 */
namespace Norvotor.Epm.Business.Resources
{
    public enum EPSITypeHelper
    {
        tBool = 0x0,
        tString = 0x1,
        tDate = 0x2,
        tDecimal = 0x3,
        tInt = 0x4

    }

}
