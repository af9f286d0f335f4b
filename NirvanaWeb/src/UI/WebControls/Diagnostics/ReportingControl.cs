namespace Nirvana.Web.UI.WebControls.Diagnostics {
    #region Using Clauses

    using System;
    using Nirvana.Web.Resources;
    using System.Threading;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Nirvana.Core.Diagnostics;
    using Nirvana.Common.Configuration.Diagnostics;
    using Nirvana.Core;
    using Nirvana.Core.Globalization;

    #endregion

    /// <summary>
    /// Helper class to mirror the subscription service entry for diagnostic purpose
    /// </summary>
    [Serializable]
    public class DiagnosticReportInformation {
        /// <summary>
        /// subscription service entry id from dbo_subscription service table.
        /// </summary>
        public decimal SubscriptionId { get; set; }

        /// <summary>
        /// Status of the subscription entry when Diagnostic report page is shown.
        /// </summary>
        public string InitialSubscriptionStatus { get; set; }

        /// <summary>
        /// Original report request id when Diagnostic report was created.
        /// </summary>
        public decimal ReportRequestId { get; set; }

        /// <summary>
        /// Indicate whether the subscription service is active after some wait 
        /// or service interval after diagnostic report created.
        /// </summary>
        public Boolean IsServiceActive { get; internal set; }
    }

    /// <summary>
    /// Control to check subscription services availability and generate diagnostic report.
    /// </summary>
    public class ReportingControl : CompositeControl {
        /// <summary>
        /// Wraps the report information so the result of the blocking check is saved with the
        /// control state.
        /// </summary>
        [Serializable]
        private class ReportControlState {
            public DiagnosticReportInformation DiagnosticInformation { get; set; }
        }

        private ReportControlState _controlState = new ReportControlState();

        #region Internal Properties
        /// <summary>
        /// Indicate whether subscription service is working or not.
        /// </summary>
        internal bool IsServiceActive {
            get {
                // This first access triggers GetDiagnosticInformation, which sleeps for
                // ServiceIntervalInSeconds. After that the result is cached in the control state,
                // so postbacks do not wait again.
                if (_controlState.DiagnosticInformation == null) {
                    _controlState.DiagnosticInformation = GetDiagnosticInformation();
                }
                return _controlState.DiagnosticInformation.IsServiceActive;
            }
        }

        /// <summary>
        /// Diagnostic report request id.
        /// </summary>
        internal decimal DiagnosticReportRequestId {
            // This shares the cache with IsServiceActive. Whichever is read first pays the wait,
            // and both then read the same object.
            get {
                if (_controlState.DiagnosticInformation == null) {
                    _controlState.DiagnosticInformation = GetDiagnosticInformation();
                }
                return _controlState.DiagnosticInformation.ReportRequestId;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Web URL key name to retrieve Gateway WebUrl from configuration.
        /// </summary>
        internal string GatewayWebUrlKey {
            get {
                return ConfigurationSection.Default.Diagnostics
                    .Reporting.GatewayWebUrlKey;
            }
        }

        internal string ReportServerWebUrlKey {
            get {
                return ConfigurationSection.Default.Diagnostics
                    .Reporting.ReportServerWebUrlKey;
            }
        }

        internal string ReportingServiceWebUrlKey {
            get {
                return ConfigurationSection.Default.Diagnostics
                    .Reporting.ReportingServiceWebUrlKey;
            }
        }

        /// <summary>
        /// Used as the seconds part of a TimeSpan. For example, 30 gives a 30-second pause in
        /// GetDiagnosticInformation.
        /// </summary>
        internal Int32 ServiceIntervalInSeconds {
            get {
                return ConfigurationSection.Default.Diagnostics
                    .Reporting.ServiceIntervalInSeconds;
            }
        }
        #endregion

        /// <summary>
        /// Creates the parameter controls
        /// </summary>
        protected override void CreateChildControls() {

            WebUrlControl control = new WebUrlControl();
            // The filter is the three keys joined by commas, such as "Gw,Rs,Rsvc", so the URL
            // control lists only those entries.
            string filter = GatewayWebUrlKey + "," + ReportServerWebUrlKey + "," + ReportingServiceWebUrlKey;
            control.FilterWebUrls = filter;
            this.Controls.Add(control);

            var table = DiagnosticControlUtil.CreateGroupViewTable("ReportingTable");
            // The break is added before any rows, so it sits above the service and report rows.
            DiagnosticControlUtil.CreateLineBreak(table);
            Controls.Add(table);

            // The service row is built first, so its IsServiceActive read is the one that triggers
            // the wait and fills the cache the report row then reuses.
            CreateSubscriptionServiceRow(table);
            CreateReportRow(table);
        }

        protected virtual void CreateSubscriptionServiceRow(HtmlTable reportingTable) {
            var row = new HtmlTableRow();
            reportingTable.Rows.Add(row);

            // Subscription Service Status
            DiagnosticControlUtil.CreateLabel(row, "SubscriptionService",
                                              DiagnosticResource.SubscriptionServiceAvailable);
            var serviceCell = new HtmlTableCell();
            row.Cells.Add(serviceCell);

            var serviceImage = new System.Web.UI.WebControls.Image();
            serviceImage.ID = "ActiveImage";
            serviceImage.ImageAlign = ImageAlign.Middle;
            // The image is chosen by name. Both names must be embedded as web resources in the
            // assembly of GetType().
            serviceImage.ImageUrl = Page.ClientScript.GetWebResourceUrl(GetType(),
                                                                        (IsServiceActive)
                                                                            ? "Nirvana.Web.Resources.ok.gif"
                                                                            : "Nirvana.Web.Resources.cancel.gif");
            serviceCell.Controls.Add(serviceImage);
        }

        protected virtual void CreateReportRow(HtmlTable reportingTable) {
            var row = new HtmlTableRow();
            reportingTable.Rows.Add(row);

            // Diagnostic Report Generator
            DiagnosticControlUtil.CreateLabel(row, "ReportLabel", DiagnosticResource.DiagnosticReport);
            var reportCell = new HtmlTableCell();
            row.Cells.Add(reportCell);

            var reportButton = new Button();
            reportButton.ID = "GenerateButton";
            reportButton.Text = DiagnosticResource.Generate;

            // This produces script that opens the gateway URL with the request id as a query
            // value. For example, a URL "{0}" and id 42 give "{0}?RequestId=42".
            reportButton.OnClientClick = GlobalizationManager.Format("javascript:window.open('{0}?RequestId={1}');", GetGatewayUrl(), DiagnosticReportRequestId);
            reportCell.Controls.Add(reportButton);
        }

        /// <summary>
        /// Return the url address of the Gateway Web application.
        /// </summary>
        protected virtual string GetGatewayUrl() {
            // retrieve from the diagnostics configuration.
            return ConfigurationSection.Default.Diagnostics.WebUrls.GetElementByKey(GatewayWebUrlKey).Url;
        }

        /// <summary>
        /// Create the diagnostic report information.
        /// </summary>
        protected virtual DiagnosticReportInformation GetDiagnosticInformation()
        {
            // The page has to supply the subscription data. If it does not implement the callback,
            // this throws instead of returning partial information.
            var callback = Page as IDiagnosticReportCallback;
            if (callback == null)
            {
                throw new InvalidOperationException("Page should implement IDiagnosticReportCallback to support this functionality");
            }

            DiagnosticReportInformation diagnostic = new DiagnosticReportInformation();

            // Store the subscription id, and its initial status.
            callback.FillDiagnosticReportInformation(diagnostic);

            // wait for the service threads to finish one cycle.
            // create diagnostic report and inserted request.
            Thread.Sleep(new TimeSpan(0, 0, ServiceIntervalInSeconds));


            // check diagnostic subscription service entry id
            String status = callback.GetSubscriptionEntryStatus(diagnostic.SubscriptionId);
            // The service counts as active only if the status changed during the wait. An
            // unchanged status, including both being null, means inactive.
            diagnostic.IsServiceActive = status != diagnostic.InitialSubscriptionStatus;

            return diagnostic;
        }

        protected override void OnInit(EventArgs e) {
            // Registering here, before the base OnInit, makes the page call SaveControlState and
            // LoadControlState for this control, so the cached report information survives
            // postbacks.
            Page.RegisterRequiresControlState(this);
            base.OnInit(e);
        }

        #region Base Class Implementation
        /// <summary>
        /// Load all saved state included the top level elements
        /// </summary>
        protected override void LoadControlState(object savedState) {
            // Loading replaces the whole state object. Once the information is cached, postbacks
            // skip the sleep in GetDiagnosticInformation.
            _controlState = (ReportControlState)savedState;
        }

        /// <summary>
        /// Save all state including the top level elements
        /// </summary>
        protected override object SaveControlState() {
            return _controlState;
        }
        #endregion
    }
}
