namespace Nirvana.Common.Configuration
{
    /// <summary>
    /// A database representation of an applicationsetting.
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// The settings name
        /// </summary>
        /// <value>The name of the setting.</value>
        public string SettingName { get; set; }

        /// <summary>
        /// The stored setting value.
        /// </summary>
        /// <value>The value.</value>
        public string SettingValue { get; set; }

        /// <summary>
        /// The name of the type of the value.
        /// </summary>
        /// <value>The name of the setting value's type.</value>
        public string SettingType { get; set; }
    }
}
