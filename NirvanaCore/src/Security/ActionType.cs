namespace Nirvana.Core.Security
{
    /// <summary>
    /// Defines different available types for a securable action or field
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Indicates action(field) is read only.
        /// </summary>
        ReadOnly,

        /// <summary>
        /// Indicates action(field) is read/write.
        /// </summary>
        ReadWrite
    }
}
