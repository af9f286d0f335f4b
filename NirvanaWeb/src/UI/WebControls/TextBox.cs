/*
 * A plain string text box: text and value are the same string, so parsing always succeeds, and no
 * range validator or range properties exist. It adds a ViewState-backed maximum length and line
 * count, applied to the inner text box when children are created and again on each change,
 * together with client key handlers that enforce the length. When the exact type is TextBox and
 * the setting is on, a restrictive regular expression is set. A read-only multi-line box renders
 * its line breaks as <br/>, and a StringLength annotation can change the maximum length during
 * binding.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Core.DataAnnotations;
using Nirvana.Web.Properties;

namespace Nirvana.Web.UI.WebControls
{
    [ToolboxData("<{0}:TextBox runat=server></{0}:TextBox>")]
    [DefaultProperty("Value")]
    [ValidationProperty("Value")]
    public class TextBox : TypedTextBoxBase<string>
    {
        /// <summary>
        /// Used when MaxLength is unset; OnProcessDataAnnotation also treats this value as 'not
        /// customised'.
        /// </summary>
        private const int MaxLengthDefault = 50;

        #region ViewState key classes
        /// <summary>
        /// These keys share one ViewState bag with the base classes' keys, so their names must stay
        /// distinct.
        /// </summary>
        static class ViewStateKey
        {
            public const string MaxLength = "MaxLength";
            public const string NumberOfLines = "NumberOfLines";
        }
        #endregion

        #region public overrides
        protected override string ConvertDataToString(string value)
        {
            return value;
        }

        /// <summary>
        /// Any text, including null or empty, is accepted as is, so HasValue depends only on the
        /// trimmed text being non-empty.
        /// </summary>
        protected override bool TryParseDataFromString(string text, out string result)
        {
            result = text;
            return true;
        }

        protected override string DesignTimeDefaultValue
        {
            get { return string.Empty; }
        }
        #endregion

        #region protected overrides
        /// <summary>
        /// Returning null tells TypedControlBase.OnCreateValidators to add no range validator.
        /// </summary>
        protected override RangeValidator OnCreateRangeValidator()
        {
            return null;
        }

        protected override void OnReadOnlyChanged(object sender, EventArgs eventArgs)
        {
            base.OnReadOnlyChanged(sender, eventArgs);

            SetReadOnlyLabelText();
        }

        /// <summary>
        /// The base writes the possibly encoded text into the label first. SetReadOnlyLabelText
        /// must run after it, or the &lt;br/&gt; form would be overwritten.
        /// </summary>
        protected override void OnValueChanged(object sender, EventArgs eventArgs)
        {
            base.OnValueChanged(sender, eventArgs);

            SetReadOnlyLabelText();
        }
        #endregion

        #region public visible properties
        [DefaultValue(MaxLengthDefault),
        Description("Max length for the text"),
        Category("Behavior")]
        public int MaxLength
        {
            // Unset means 50. A stored value of 0 or less removes the client-side length handlers.
            get { return (ViewState[ViewStateKey.MaxLength] == null ? MaxLengthDefault : (int)ViewState[ViewStateKey.MaxLength]); }
            set
            {
                ViewState[ViewStateKey.MaxLength] = value;

                // Before the children exist, only ViewState changes; CreateChildControls copies
                // the stored value later.
                if (TextBoxControl != null)
                {
                    TextBoxControl.MaxLength = value;

                    EnforceMaxLengthPropertyForTextBox();
                }
            }
        }

        [Category("Behavior"),
        DefaultValue(1)]
        public int NumberOfLines
        {
            get { return (ViewState[ViewStateKey.NumberOfLines] == null ? 1 : (int)ViewState[ViewStateKey.NumberOfLines]); }
            set
            {
                // A value of 1 or less gives a single-line box; larger values switch to multi-line
                // with that many rows.
                ViewState[ViewStateKey.NumberOfLines] = value;
                SetTextBoxNumberOfLines(value);
            }
        }

        /// <summary>
        /// The range properties and the invalid message are disabled for plain text: the getters
        /// return null and the setters discard the value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string MinimumValue { get { return null; } set { } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string MaximumValue { get { return null; } set { } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string InvalidErrorMessage { get { return null; } set { } }
        #endregion

        #region protected visible overrides
        /// <summary>
        /// After the base builds the inner box, optionally sets the XSS pattern, then applies the
        /// stored length and line count. The pattern accepts one or more word characters, hyphens,
        /// whitespace, digits, apostrophes or the listed accented letters. The exact-type check
        /// leaves subclasses without it.
        /// </summary>
        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            // if Setting is enabled, set our default XSS regular expression string
            if (Settings.Default.EnableTextXSSValidation &&
                // Look for exact type because when its a sub-class
                // we need to do UI input cleaning instead here.
                this.GetType() == typeof(TextBox))
            {
                // Parentheses, ampersand (&), pound sign (#), percent (%), and semicolon (;) are not allowed
                RegularExpression = @"^[\w\-\s\d'ÀÈÌÒÙàèìòùÁÉÍÓÚÝáéíóúýÂÊÎÔÛâêîôûÃÑÕãñõÄËÏÖÜäëïöüçÇßØøÅåÆæÞþÐð]+$";
            }

            TextBoxControl.MaxLength = MaxLength;

            SetTextBoxNumberOfLines(NumberOfLines);
        }
        #endregion

        #region private methods
        private void SetTextBoxNumberOfLines(int value)
        {
            if (value > 1)
            {
                TextBoxControl.TextMode = TextBoxMode.MultiLine;
                TextBoxControl.Rows = value;
            }
            else
            {
                TextBoxControl.TextMode = TextBoxMode.SingleLine;
            }
            EnforceMaxLengthPropertyForTextBox();
        }

        private void EnforceMaxLengthPropertyForTextBox()
        {
            // When MaxLength is greater then zero
            // need to update textBox on client side so it doesn't accept more characters then set in Maxlength.
            if ((MaxLength > 0))
            {
                // For MaxLength 200 the handlers call textAreaGuardMaxLength(200) and
                // textAreaEnsureMaxLength(200); those script functions are registered in
                // OnPreRender.
                TextBoxControl.Attributes.Add("onkeypress", "textAreaGuardMaxLength(" + MaxLength + ")");
                TextBoxControl.Attributes.Add("onpropertychange", "textAreaEnsureMaxLength(" + MaxLength + ")");
            }
            else
            {
                TextBoxControl.Attributes.Remove("onkeypress");
                TextBoxControl.Attributes.Remove("onpropertychange");
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            ClientScripts.RegisterTextAreaMaxLengthScripts(Page);
        }

        /// <summary>
        /// Acts only on a read-only, multi-line box outside design mode. Encoding runs before
        /// newlines are replaced, so the user's text is escaped while the inserted &lt;br/&gt; tags
        /// stay markup. Only Environment.NewLine sequences are converted.
        /// </summary>
        private void SetReadOnlyLabelText()
        {
            if (ReadOnly && !this.DesignMode &&
                NumberOfLines > 1 && ReadOnlyControl != null)
            {
                var readOnlyLabel = ValueText;

                if (HtmlEncodeLabel)
                {
                    readOnlyLabel = HttpUtility.HtmlEncode(ValueText);
                }

                ReadOnlyControl.Text = readOnlyLabel.Replace(Environment.NewLine, "<br/>");
            }
        }
        #endregion

        #region protected override methods
        /// <summary>
        /// An annotation with MaximumLength 200 on a box still at 50 sets MaxLength to 200. If the
        /// page had set MaxLength to 100, it stays 100. An explicit 50 looks the same as unset, so
        /// the annotation overrides it.
        /// </summary>
        protected override void OnProcessDataAnnotation(Attribute attribute)
        {
            base.OnProcessDataAnnotation(attribute);

            // If this is a string length attribute, update the max length from its value
            var attr = attribute as StringLengthAttribute;
            // But only if the annotation is other then the expected default, because
            // we don't want to loose a specific value set on the control here.
            // Also checking if maxlength default value hasn't been changed.
            if (attr != null && attr.MaximumLength != MaxLengthDefault && MaxLength == MaxLengthDefault)
            {
                MaxLength = attr.MaximumLength;
            }
        }
        #endregion
    }
}
