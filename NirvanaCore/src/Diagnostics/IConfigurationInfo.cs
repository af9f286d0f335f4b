namespace Nirvana.Core.Diagnostics
{
    /// <summary>
    /// Represents configuration information such as section and value.
    /// </summary>
    public interface IConfigurationInfo
    {
        /// <summary>
        /// Name of the section.
        /// </summary>
        string SectionName { get; set; }

        /// <summary>
        /// Name of the setting.
        /// </summary>
        string SettingName { get; set; }

        /// <summary>
        /// Value of the setting.
        /// </summary>
        string Value { get; set; }
    }
}
