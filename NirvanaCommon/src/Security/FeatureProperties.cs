using System;
using Nirvana.Core.Security;

namespace Nirvana.Common.Security
{
    /// <summary>
    /// The security properties of a feature for the current user: visible, read/write and not mandatory
    /// unless the feature map says otherwise.
    /// </summary>
    [Serializable]
    public class FeatureProperties : IFeatureProperties
    {
        /// <summary>
        /// These defaults hold whenever the feature map is missing, lacks the feature, or leaves a
        /// value unspecified. Custom stays null.
        /// </summary>
        public FeatureProperties()
        {
            Visible = true;
            Action = ActionType.ReadWrite;
        }

        public bool Mandatory { get; set; }

        public bool Visible { get; set; }

        public ActionType Action { get; set; }

        public string Custom { get; set; }

        public override string ToString()
        {
            return string.Format("Visible={0}, Action={1}, Mandatory={2}, Custom={3}", Visible, Action, Mandatory, Custom);
        }
    }
}
