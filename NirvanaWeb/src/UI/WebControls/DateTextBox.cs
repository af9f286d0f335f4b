/*
 * Edits a DateTime through a text box paired with a PopCalendar picker inserted among the child
 * controls. The calendar's target follows ReadOnly and Enabled, its visibility follows ReadOnly,
 * its postback mode mirrors the box, and its From/To range is copied from
 * MinimumValue/MaximumValue at pre-render. Text uses a short-date format built from the culture's
 * ShortDatePattern, with day and month forced to two digits. At design time the thread culture is
 * used, otherwise GlobalizationManager's culture. DateTime.MinValue stands for an empty box in
 * both directions.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using RJS.Web.WebControl;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Core.Globalization;
using System.Text;

namespace Nirvana.Web.UI.WebControls
{
    [ToolboxData("<{0}:DateTextBox runat=server></{0}:DateTextBox>")]
    [DefaultProperty("Value")]
    [ValidationProperty("Value")]
    public class DateTextBox : TypedTextBoxBase<DateTime>
    {
        /// <summary>
        /// Created in CreateChildControls; the setters below check it for null because they may run
        /// before the children exist.
        /// </summary>
        private PopCalendar _popCalendar;

        #region protected properties
        internal PopCalendar PopCalendar
        {
            get { return _popCalendar; }
        }
        #endregion

        #region public properties
        /// <summary>
        /// Both accessors call EnsureChildControls first, so the calendar exists before its Visible
        /// flag is touched.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowPopCalendar
        {
            get { EnsureChildControls(); return PopCalendar.Visible; }
            set { EnsureChildControls(); PopCalendar.Visible = value; }
        }
        
        /// <summary>
        /// The calendar targets the data control only while the box is both editable and enabled;
        /// otherwise its target is cleared to an empty string. The Enabled setter applies the same
        /// rule with the roles of the two flags swapped.
        /// </summary>
        public override bool ReadOnly
        {
            get { return base.ReadOnly; }
            set
            {
                base.ReadOnly = value;
                if (this._popCalendar != null)
                {
                    this._popCalendar.Control = !value && this.Enabled ? DataControl.ID : string.Empty;
                }
            }
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                if (this._popCalendar != null)
                {
                    this._popCalendar.Control = value && !this.ReadOnly ? DataControl.ID : string.Empty;
                }
            }
        }
        #endregion

        #region public override methods
        /// <summary>
        /// A MinValue date renders as an empty box; other dates use the two-digit format, so a
        /// pattern of M/d/yyyy renders as MM/dd/yyyy.
        /// </summary>
        protected override string ConvertDataToString(DateTime value)
        {
            return value == DateTime.MinValue ? string.Empty : value.ToString(GetShortDateFormat(), DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture);
        }

        protected override bool TryParseDataFromString(string text, out DateTime result)
        {
            // Blank text parses successfully to DateTime.MinValue, mirroring ConvertDataToString,
            // so an empty box counts as valid rather than as a parse failure.
            if (string.IsNullOrEmpty(text))
            {
                result = DateTime.MinValue;
                return true;
            }

            // Parsing is culture-aware but not tied to the short-date format, so any form
            // DateTime.TryParse accepts for that culture passes.
            return DateTime.TryParse(text, DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture,
                                     DateTimeStyles.None, out result);
        }

        protected override DateTime DesignTimeDefaultValue
        {
            get { return DateTime.Today; }
        }

        /// <summary>
        /// Makes the validator compare dates and opens its range to the whole DateTime span in
        /// yyyy/MM/dd form. OnCreateValidators then replaces a bound only when MinimumValue or
        /// MaximumValue was explicitly set.
        /// </summary>
        protected override RangeValidator OnCreateRangeValidator()
        {
            var validator = base.OnCreateRangeValidator();
            if (validator != null)
            {
                validator.Type = ValidationDataType.Date;
                validator.MinimumValue = DateTime.MinValue.ToString("yyyy/MM/dd", DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture);
                validator.MaximumValue = DateTime.MaxValue.ToString("yyyy/MM/dd", DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture);
            }
            return validator;
        }

        /// <summary>
        /// The base setter runs EnsureChildControls and stores the flag; the calendar's postback
        /// mode is then set to match.
        /// </summary>
        public override bool AutoPostBack
        {
            set
            {
                base.AutoPostBack = value;
                if (this._popCalendar != null)
                {
                    this._popCalendar.AutoPostBack = AutoPostBack ? PopCalendar.AutoPostBackEnum.Yes : PopCalendar.AutoPostBackEnum.No;
                }
            }

            get
            {
                return base.AutoPostBack;
            }
        }
        #endregion

        #region protected override methods
        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            // The calendar's ID is this ID plus _cal. Its upper bound starts at DateTime.MaxValue,
            // its culture and separator match those used for parsing, and its format comes from
            // GetPopupCalendarDateFormat.
            this._popCalendar = new PopCalendar
                                    {
                                        ID = this.ID + "_cal",
                                        Control = !this.ReadOnly && this.Enabled ? DataControl.ID : string.Empty,
                                        To =
                                            {
                                                Date = DateTime.MaxValue
                                            },
                                        EnableClientScriptValidators = false,
                                        ClientScriptOnDateChanged = "",
                                        ShowErrorMessage = false,
                                        Move = true,
                                        Culture = (DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).Name,
                                        Format = GetPopupCalendarDateFormat(),
                                        Separator = (DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).DateTimeFormat.DateSeparator.Trim(),
                                        AutoPostBack = this.AutoPostBack ? PopCalendar.AutoPostBackEnum.Yes : PopCalendar.AutoPostBackEnum.No
                                    };

            this._popCalendar.SelectionChanged += PopCalendarSelectionChanged;
            // Places the calendar between two non-breaking spaces at child positions 2 to 4. AddAt
            // throws if fewer than two children already exist.
            this.Controls.AddAt(2, new LiteralControl("&nbsp;"));
            this.Controls.AddAt(3, this._popCalendar);
            this.Controls.AddAt(4, new LiteralControl("&nbsp;"));
        }

        /// <summary>
        /// A date picked in the calendar is treated as a value change, with the calendar as the
        /// sender.
        /// </summary>
        private void PopCalendarSelectionChanged(object sender, EventArgs e)
        {
            OnValueChanged(sender, e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Keep the PopCalendar and our validator min/max behavior in sync
            this._popCalendar.From.Date = MinimumValue == default(DateTime) ? DateTime.MinValue : MinimumValue;
            // An unset maximum is the default DateTime and widens to DateTime.MaxValue, so the
            // calendar gets no upper limit. Copying at pre-render picks up bounds set late in the
            // page cycle.
            this._popCalendar.To.Date = MaximumValue == default(DateTime) ? DateTime.MaxValue : MaximumValue;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Lower-cases the space-separated format, so MM dd yyyy becomes mm dd yyyy; the separator
        /// is passed to the calendar on its own.
        /// </summary>
        private string GetPopupCalendarDateFormat()
        {
            // The date format supplied by PopupCalendar must always be
            // lower case, and must have the components of the date
            // in the same order as specified by us.
            var dateFormat = BuildCalendarFormatString();
            return dateFormat.ToLower();
        }

        /// <summary>
        /// Turns the space-separated format back into a .NET pattern using the culture's separator,
        /// so MM dd yyyy with '/' gives MM/dd/yyyy.
        /// </summary>
        private string GetShortDateFormat()
        {
            var dateFormat = BuildCalendarFormatString();

            // Use the correct date separator based on the culture.
            return dateFormat.Replace(" ", (this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).DateTimeFormat.DateSeparator.Trim());
        }

        /// <summary>
        /// Worked example for M/d/yyyy with separator '/'. It has no MM, so M becomes MM; it has no
        /// dd, so d becomes dd, giving MM/dd/yyyy. Separators then become spaces, giving MM dd
        /// yyyy. Any character other than y, M, d or space is removed, scanning from the end so
        /// removals don't shift positions not yet visited, and the result is trimmed.
        /// </summary>
        private string BuildCalendarFormatString()
        {
            var inputFormat = (this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).DateTimeFormat.ShortDatePattern;
            var outputFormat = new StringBuilder(inputFormat);

            // If month has only one 'M', then CurrentCulture will not provide 2 digits unless we make it so.
            if (inputFormat.IndexOf("MM") < 0)
                outputFormat.Replace("M", "MM");

            // If day has only one 'd', then CurrentCulture will not provide 2 digits unless we make it so.
            if (inputFormat.IndexOf("dd") < 0)
                outputFormat = outputFormat.Replace("d", "dd");

            // Replace any date separator with a space, so we can more easily strip out non-dd, non-MM, non-yyyy components.
            outputFormat.Replace((this.DesignMode ? Thread.CurrentThread.CurrentCulture : GlobalizationManager.CurrentCulture).DateTimeFormat.DateSeparator, " ");

            // Strip out things that aren't part of the date.
            for (var i = outputFormat.Length - 1; i >= 0; i--)
                if (outputFormat[i] != 'y' && outputFormat[i] != 'M' && outputFormat[i] != 'd' && outputFormat[i] != ' ')
                    outputFormat.Remove(i, 1);

            // Get rid of extra whitespace
            return outputFormat.ToString().Trim();
        }
        #endregion

        #region protected events/overrides
        /// <summary>
        /// Hides the calendar while read-only and shows it otherwise, in addition to the target
        /// change made in the ReadOnly setter.
        /// </summary>
        protected override void OnReadOnlyChanged(object sender, EventArgs eventArgs)
        {
            base.OnReadOnlyChanged(sender, eventArgs);
            if (this._popCalendar != null)
            {
                this._popCalendar.Visible = !ReadOnly;
            }
        }
        #endregion
    }
}
