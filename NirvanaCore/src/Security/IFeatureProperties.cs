using System;

namespace Nirvana.Core.Security
{
    /// <summary>
    /// FeatureProperty instance contains indication's of the features (userinterface) visibility, impact on 
    /// mainframe and if the activation of the feature is mandatory.
    /// </summary>
    public interface IFeatureProperties
    {
        /// <summary>
        /// Specifies whether the feature mandatory
        /// </summary>
        /// <value>Specifies whether the feature mandatory</value>
        bool Mandatory { get; set; }

        /// <summary>
        /// Specifies if the feature is allowed visible
        /// </summary>
        /// <value>Specifies if the feature is allowed visible</value>
        bool Visible { get; set; }

        /// <summary>
        /// Specifies if the feature is allowed readonly
        /// </summary>
        /// <value>Specifies if the feature is allowed readonly</value>
        ActionType Action { get; set; }

        /// <summary>
        /// Custom value of the feature
        /// </summary>
        String Custom { get; set; }

        /// <summary>
        /// Provides a string representation of this instance.
        /// </summary>
        String ToString();
    }
}
