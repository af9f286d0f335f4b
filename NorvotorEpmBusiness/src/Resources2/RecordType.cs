/*
 * Two record kinds: Insert is 0, Update is 1.
 */
namespace Norvotor.Epm.Business.Resources2
{
    public enum RecordType
    {
        Insert,
        Update,
    }
}
