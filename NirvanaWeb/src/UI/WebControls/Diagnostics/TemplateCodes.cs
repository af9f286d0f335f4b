/*
 * Supplies grid cell templates. One shows an ok or cancel image for a boolean field, a subclass
 * maps event log entry types to icons, and another shows text cut to a maximum length with the
 * full text as a tooltip. Each template adds its control in InstantiateIn and fills it in a
 * DataBinding handler, which reads the named field from the data item of the containing
 * GridViewRow.
 */
namespace Nirvana.Web.UI.WebControls.Diagnostics {
    using System;

    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Diagnostics;

    using Nirvana.Core.Globalization;

    /// <summary>
    /// Template Code for Boolean Values in a Grid using Image tag
    /// </summary>
    public class BoolImageTemplate : ITemplate {
        private string _dataField;
        public BoolImageTemplate(string dataField) {
            _dataField = dataField;
        }

        public void InstantiateIn(Control container) {
            var img = new Image();
            img.DataBinding += image_DataBinding;
            img.ImageAlign = ImageAlign.Middle;
            container.Controls.Add(img);
        }

        /// <summary>
        /// Runs once per row during binding. The cast requires the image's naming container to be a
        /// GridViewRow, so these templates fit only GridView-based grids.
        /// </summary>
        void image_DataBinding(object sender, EventArgs e) {
            var img = (Image)sender;

            // Obtain the DataItem, and then bind to the data
            var row = (GridViewRow)img.NamingContainer;
            object data = DataBinder.Eval(row.DataItem, _dataField);

            ApplyImageSetting(img, data);
        }

        protected virtual void ApplyImageSetting(Image image, object dataValue) {
            var thisType = GetType();
            // Convert.ToBoolean turns null into false, so a missing value shows the cancel image;
            // a string such as "True" parses, while a string that is not a boolean throws.
            string path = Convert.ToBoolean(dataValue) ? "Nirvana.Web.Resources.ok.gif" : "Nirvana.Web.Resources.cancel.gif";
            // The resource is looked up against the runtime type, so a subclass resolves resources
            // from its own assembly.
            image.ImageUrl = image.Page.ClientScript.GetWebResourceUrl(thisType, path);
        }

    }

    /// <summary>
    /// Helper class to output an image based upon the event log type
    /// </summary>
    public class EvenLogTypeImageTemplate : BoolImageTemplate {
        public EvenLogTypeImageTemplate(string dataField)
            : base(dataField) {
        }

        protected override void ApplyImageSetting(Image image, object dataValue) {
            var dataString = Convert.ToString(dataValue);
            string path = null;

            // Matches by enum name, so the field may hold an EventLogEntryType or its string form.
            // Any other type, or null, leaves path null and clears ImageUrl.
            if (dataString == EventLogEntryType.Error.ToString()) {
                path = "Nirvana.Web.Resources.error.gif";
            } else if (dataString == EventLogEntryType.Warning.ToString()) {
                path = "Nirvana.Web.Resources.warning.gif";
            } else if (dataString == EventLogEntryType.Information.ToString()) {
                path = "Nirvana.Web.Resources.information.gif";
            }

            image.ImageUrl = (!String.IsNullOrEmpty(path)) ? image.Page.ClientScript.GetWebResourceUrl(GetType(), path) : null;
        }
    }

    public class RestrictTextTemplate : ITemplate {
        private string _dataField;
        private Int32 _maxTextLength;
        public RestrictTextTemplate(string dataField, Int32 maxTextLength) {
            _dataField = dataField;
            _maxTextLength = maxTextLength;
        }

        public void InstantiateIn(Control container) {
            var label = new Label();
            label.ID = "MessageLabel";
            label.DataBinding += label_DataBinding;
            container.Controls.Add(label);
        }

        void label_DataBinding(object sender, EventArgs e) {
            var webLabel = (Label)sender;

            // Obtain the DataItem, and then bind to the data
            var row = (GridViewRow)webLabel.NamingContainer;
            var message = Convert.ToString(DataBinder.Eval(row.DataItem, _dataField));

            // Bind Tooltip
            webLabel.ToolTip = message;

            // bind Text with restriction on length
            if (!String.IsNullOrEmpty(message)) {
                // Example: with maxTextLength 10 and a 15-character message, the first 9
                // characters plus "...." are shown. maxTextLength must be at least 1, since
                // Substring is given maxTextLength - 1.
                if (message.Length > _maxTextLength) {
                    webLabel.Text = GlobalizationManager.Format("{0}....", message.Substring(0, _maxTextLength - 1));
                } else {
                    webLabel.Text = message;
                }
            }

        }

    }

}
