/*
 * Holds the names of the embedded image resources for status icons: ok, cancel, information,
 * warning and error. Being abstract, the class only groups these constants.
 */
using System;

namespace Nirvana.Web.UI.WebControls
{
    internal abstract class ImageResource
    {
        public const String Ok = "Nirvana.Web.Resources.ok.gif";
        public const String Cancel = "Nirvana.Web.Resources.cancel.gif";
        public const String Information = "Nirvana.Web.Resources.information.gif";
        public const String Warning = "Nirvana.Web.Resources.warning.gif";
        public const String Error = "Nirvana.Web.Resources.error.gif";
    }
}
