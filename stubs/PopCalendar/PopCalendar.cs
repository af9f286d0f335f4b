// Stand-in for RJS.Web.WebControl.PopCalendar (RJS PopCalendar date picker): renders a browser date picker next to the
// text box named by Control, writes the picked date into it in Format/Separator, and raises SelectionChanged on post-back.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RJS.Web.WebControl
{
    public class PopCalendar : System.Web.UI.WebControls.WebControl, IPostBackEventHandler
    {
        public enum AutoPostBackEnum { No, Yes }

        public class DateLimit
        {
            public DateTime Date { get; set; }
        }

        private const string Script =
            "function RJSPopCalendarSet(picker,target,format,sep,postBack){var p=picker.value.split('-');if(p.length!=3)return;" +
            "var v={yyyy:p[0],mm:p[1],dd:p[2]};var t=document.getElementById(target);" +
            "t.value=format.split(' ').map(function(k){return v[k];}).join(sep);if(postBack)postBack();}";

        private readonly DateLimit _from = new DateLimit { Date = DateTime.MinValue };
        private readonly DateLimit _to = new DateLimit { Date = DateTime.MaxValue };

        public event EventHandler SelectionChanged;

        public string Control { get { return (string)ViewState["Control"] ?? string.Empty; } set { ViewState["Control"] = value; } }
        public DateLimit From { get { return _from; } }
        public DateLimit To { get { return _to; } }
        public bool EnableClientScriptValidators { get; set; }
        public string ClientScriptOnDateChanged { get; set; }
        public bool ShowErrorMessage { get; set; }
        public bool Move { get; set; }
        public string Culture { get; set; }
        public string Format { get { return (string)ViewState["Format"] ?? "dd mm yyyy"; } set { ViewState["Format"] = value; } }
        public string Separator { get { return (string)ViewState["Separator"] ?? "/"; } set { ViewState["Separator"] = value; } }
        public AutoPostBackEnum AutoPostBack { get { return (AutoPostBackEnum)(ViewState["AutoPostBack"] ?? AutoPostBackEnum.No); } set { ViewState["AutoPostBack"] = value; } }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.ClientScript.RegisterClientScriptBlock(typeof(PopCalendar), "RJSPopCalendar", Script, true);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (string.IsNullOrEmpty(Control)) return;
            var target = NamingContainer == null ? null : NamingContainer.FindControl(Control);
            var postBack = AutoPostBack == AutoPostBackEnum.Yes && Page != null
                ? "function(){" + Page.ClientScript.GetPostBackEventReference(this, string.Empty) + "}" : "null";
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "date");
            if (From.Date > DateTime.MinValue) writer.AddAttribute("min", From.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            if (To.Date < DateTime.MaxValue) writer.AddAttribute("max", To.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            writer.AddAttribute(HtmlTextWriterAttribute.Onchange, string.Format("RJSPopCalendarSet(this,'{0}','{1}','{2}',{3});{4}",
                target == null ? Control : target.ClientID, Format, Separator, postBack, ClientScriptOnDateChanged), false);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }
    }
}
