/*
 * Holds two color strings, named for orphan and read-only items.
 */
namespace Norvotor.Epm.BusinessEntities.TsPopulation
{
    public class TimeSheetSettings
    {
        public string OrphanColor;
        public string ReadOnlyColor;
    }
}
