using Microsoft.Reporting.WinForms;
using Nirvana.Windows.Resources;

namespace Nirvana.Windows.Forms.Controls.ReportViewer
{
    /// <summary>
    /// Hand an instance to the report viewer's messages hook to relabel its toolbar, menus, prompts
    /// and search texts. To add a label, follow the same pattern: read the resource, then wrap it
    /// in NullIfDefault.
    /// </summary>
    public class WinReportViewerMessages : IReportViewerMessages
    {
        public string BackButtonToolTip
        {
            // Resource keys mostly mirror the property name with a "ReportViewer" prefix, but not
            // always, so check each key rather than assuming the pattern.
            get { return NullIfDefault(RTResources.ReportViewerBackButtonToolTip); }
        }

        public string BackMenuItemText
        {
            get { return NullIfDefault(RTResources.ReportViewerBackMenuItemText); }
        }

        public string ChangeCredentialsText
        {
            get { return NullIfDefault(RTResources.ReportViewerChangeCredentialsText); }
        }

        public string CurrentPageTextBoxToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerCurrentPageTextBoxToolTip); }
        }

        public string DocumentMapButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerDocumentMapToolTip); }
        }

        public string DocumentMapMenuItemText
        {
            get { return NullIfDefault(RTResources.ReportViewerDocumentMapMenuItemText); }
        }

        public string ExportButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerExportToolTip); }
        }

        public string ExportMenuItemText
        {
            // The export menu text reuses the plain ReportViewerExport resource, not a key ending
            // in MenuItemText.
            get { return NullIfDefault(RTResources.ReportViewerExport); }
        }

        public string FalseValueText
        {
            get { return NullIfDefault(RTResources.ReportViewerFalseValueText); }
        }

        public string FindButtonText
        {
            get { return NullIfDefault(RTResources.ReportViewerFindButtonText); }
        }

        public string FindButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerFindButtonToolTip); }
        }

        public string FindNextButtonText
        {
            get { return NullIfDefault(RTResources.ReportViewerFindNextButtonText); }
        }

        public string FindNextButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerFindNextButtonToolTip); }
        }

        public string FirstPageButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerFirstPageButtonToolTip); }
        }

        public string LastPageButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerLastPageButtonToolTip); }
        }

        public string NextPageButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerNextPageButtonToolTip); }
        }

        public string NoMoreMatches
        {
            get { return NullIfDefault(RTResources.ReportViewerNoMoreMatches); }
        }

        public string NullCheckBoxText
        {
            get { return NullIfDefault(RTResources.ReportViewerNullCheckBoxText); }
        }

        public string NullCheckBoxToolTip
        {
            // Returns null without consulting any resource, so the viewer always shows its own
            // tooltip here.
            get { return null; }
        }

        public string NullValueText
        {
            get { return NullIfDefault(RTResources.ReportViewerNullValueText); }
        }

        public string PageOf
        {
            // Passed through unchanged, so whatever placeholders the viewer expects in its
            // page-count text must already be present in the resource.
            get { return NullIfDefault(RTResources.ReportViewerPageOf); }
        }

        public string PageSetupButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerPageSetupButtonToolTip); }
        }

        public string PageSetupMenuItemText
        {
            get { return NullIfDefault(RTResources.ReportViewerPageSetupMenuItemText); }
        }

        public string ParameterAreaButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerParameterAreaButtonToolTip); }
        }

        public string PasswordPrompt
        {
            get { return NullIfDefault(RTResources.ReportViewerPasswordPrompt); }
        }

        public string PreviousPageButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerPreviousPageButtonToolTip); }
        }

        public string PrintButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerPrintButtonToolTip); }
        }

        public string PrintLayoutButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerPrintLayoutButtonToolTip); }
        }

        public string PrintLayoutMenuItemText
        {
            get { return NullIfDefault(RTResources.ReportViewerPrintLayoutMenuItemText); }
        }

        public string PrintMenuItemText
        {
            get { return NullIfDefault(RTResources.ReportViewerPrintMenuItemText); }
        }

        public string ProgressText
        {
            get { return NullIfDefault(RTResources.ReportViewerProgressText); }
        }

        public string RefreshButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerRefreshButtonToolTip); }
        }

        public string RefreshMenuItemText
        {
            get { return NullIfDefault(RTResources.ReportViewerRefreshMenuItemText); }
        }

        public string SearchTextBoxToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerSearchTextBoxToolTip); }
        }

        public string SelectAValue
        {
            get { return NullIfDefault(RTResources.ReportViewerSelectAValue); }
        }

        public string SelectAll
        {
            get { return NullIfDefault(RTResources.ReportViewerSelectAll); }
        }

        public string StopButtonToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerStopButtonToolTip); }
        }

        public string StopMenuItemText
        {
            get { return NullIfDefault(RTResources.ReportViewerStopMenuItemText); }
        }

        public string TextNotFound
        {
            get { return NullIfDefault(RTResources.ReportViewerTextNotFound); }
        }

        public string TotalPagesToolTip
        {
            get { return NullIfDefault(RTResources.ReportViewerTotalPagesToolTip); }
        }

        public string TrueValueText
        {
            get { return NullIfDefault(RTResources.ReportViewerTrueValueText); }
        }

        public string UserNamePrompt
        {
            get { return NullIfDefault(RTResources.ReportViewerUserNamePrompt); }
        }

        public string ViewReportButtonText
        {
            get { return NullIfDefault(RTResources.ReportViewerViewReportButtonText); }
        }

        public string ViewReportButtonToolTip
        {
            // Like NullCheckBoxToolTip, this is fixed at null and ignores resources.
            get { return null; }
        }

        public string ZoomControlToolTip
        {
            // Reads the resource key ending in ZoomControlTip, which is shorter than the property
            // name.
            get { return NullIfDefault(RTResources.ReportViewerZoomControlTip); }
        }

        public string ZoomMenuItemText
        {
            // Always null, so the zoom menu item keeps the viewer's built-in caption.
            get { return null; }
        }

        public string ZoomToPageWidth
        {
            get { return NullIfDefault(RTResources.ReportViewerZoomToPageWidth); }
        }

        public string ZoomToWholePage
        {
            get { return NullIfDefault(RTResources.ReportViewerZoomToWholePage); }
        }

        /// <summary>
        /// Maps the marker to null and returns every other input unchanged. For example, "$default"
        /// becomes null, "Back" stays "Back", and "$Default" stays as it is because string equality
        /// here is ordinal and case-sensitive.
        /// </summary>
        private string NullIfDefault(string s)
        {
            // A null input fails the first test and is returned as null, which already gives the
            // viewer-default behaviour.
            if ((s != null) && (s == "$default"))
            {
                s = null;
            }
            return s;
        }
    }
}
