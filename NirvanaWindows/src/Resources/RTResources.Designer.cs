namespace Nirvana.Windows.Resources {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class RTResources {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RTResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Nirvana.Windows.Resources.RTResources", typeof(RTResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CouldNotRestorePrincipal {
            get {
                return ResourceManager.GetString("CouldNotRestorePrincipal", resourceCulture);
            }
        }
        
        internal static string DebugUserTokenValueUsed {
            get {
                return ResourceManager.GetString("DebugUserTokenValueUsed", resourceCulture);
            }
        }
        
        internal static string NoValueFoundForUserToken {
            get {
                return ResourceManager.GetString("NoValueFoundForUserToken", resourceCulture);
            }
        }
        
        internal static string NoValueFoundInHttpHeader {
            get {
                return ResourceManager.GetString("NoValueFoundInHttpHeader", resourceCulture);
            }
        }
        
        internal static string ReportViewerBackButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerBackButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerBackMenuItemText {
            get {
                return ResourceManager.GetString("ReportViewerBackMenuItemText", resourceCulture);
            }
        }
        
        internal static string ReportViewerChangeCredentialsText {
            get {
                return ResourceManager.GetString("ReportViewerChangeCredentialsText", resourceCulture);
            }
        }
        
        internal static string ReportViewerChangeCredentialsToolTip {
            get {
                return ResourceManager.GetString("ReportViewerChangeCredentialsToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerCurrentPageTextBoxToolTip {
            get {
                return ResourceManager.GetString("ReportViewerCurrentPageTextBoxToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerDocumentMap {
            get {
                return ResourceManager.GetString("ReportViewerDocumentMap", resourceCulture);
            }
        }
        
        internal static string ReportViewerDocumentMapMenuItemText {
            get {
                return ResourceManager.GetString("ReportViewerDocumentMapMenuItemText", resourceCulture);
            }
        }
        
        internal static string ReportViewerDocumentMapToolTip {
            get {
                return ResourceManager.GetString("ReportViewerDocumentMapToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerExport {
            get {
                return ResourceManager.GetString("ReportViewerExport", resourceCulture);
            }
        }
        
        internal static string ReportViewerExportToolTip {
            get {
                return ResourceManager.GetString("ReportViewerExportToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerFalseValueText {
            get {
                return ResourceManager.GetString("ReportViewerFalseValueText", resourceCulture);
            }
        }
        
        internal static string ReportViewerFindButtonText {
            get {
                return ResourceManager.GetString("ReportViewerFindButtonText", resourceCulture);
            }
        }
        
        internal static string ReportViewerFindButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerFindButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerFindNextButtonText {
            get {
                return ResourceManager.GetString("ReportViewerFindNextButtonText", resourceCulture);
            }
        }
        
        internal static string ReportViewerFindNextButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerFindNextButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerFirstPageButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerFirstPageButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerFormatsToolTip {
            get {
                return ResourceManager.GetString("ReportViewerFormatsToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerInvalidPageNumber {
            get {
                return ResourceManager.GetString("ReportViewerInvalidPageNumber", resourceCulture);
            }
        }
        
        internal static string ReportViewerLastPageButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerLastPageButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerNextPageButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerNextPageButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerNoMoreMatches {
            get {
                return ResourceManager.GetString("ReportViewerNoMoreMatches", resourceCulture);
            }
        }
        
        internal static string ReportViewerNullCheckBoxText {
            get {
                return ResourceManager.GetString("ReportViewerNullCheckBoxText", resourceCulture);
            }
        }
        
        internal static string ReportViewerNullValueText {
            get {
                return ResourceManager.GetString("ReportViewerNullValueText", resourceCulture);
            }
        }
        
        internal static string ReportViewerPageOf {
            get {
                return ResourceManager.GetString("ReportViewerPageOf", resourceCulture);
            }
        }
        
        internal static string ReportViewerPageSetupButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerPageSetupButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerPageSetupMenuItemText {
            get {
                return ResourceManager.GetString("ReportViewerPageSetupMenuItemText", resourceCulture);
            }
        }
        
        internal static string ReportViewerParameterAreaButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerParameterAreaButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerPasswordPrompt {
            get {
                return ResourceManager.GetString("ReportViewerPasswordPrompt", resourceCulture);
            }
        }
        
        internal static string ReportViewerPreviousPageButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerPreviousPageButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerPrintButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerPrintButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerPrintLayoutButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerPrintLayoutButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerPrintLayoutMenuItemText {
            get {
                return ResourceManager.GetString("ReportViewerPrintLayoutMenuItemText", resourceCulture);
            }
        }
        
        internal static string ReportViewerPrintMenuItemText {
            get {
                return ResourceManager.GetString("ReportViewerPrintMenuItemText", resourceCulture);
            }
        }
        
        internal static string ReportViewerProgressText {
            get {
                return ResourceManager.GetString("ReportViewerProgressText", resourceCulture);
            }
        }
        
        internal static string ReportViewerRefreshButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerRefreshButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerRefreshMenuItemText {
            get {
                return ResourceManager.GetString("ReportViewerRefreshMenuItemText", resourceCulture);
            }
        }
        
        internal static string ReportViewerSearchTextBoxToolTip {
            get {
                return ResourceManager.GetString("ReportViewerSearchTextBoxToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerSelectAll {
            get {
                return ResourceManager.GetString("ReportViewerSelectAll", resourceCulture);
            }
        }
        
        internal static string ReportViewerSelectAValue {
            get {
                return ResourceManager.GetString("ReportViewerSelectAValue", resourceCulture);
            }
        }
        
        internal static string ReportViewerSelectFormat {
            get {
                return ResourceManager.GetString("ReportViewerSelectFormat", resourceCulture);
            }
        }
        
        internal static string ReportViewerStopButtonToolTip {
            get {
                return ResourceManager.GetString("ReportViewerStopButtonToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerStopMenuItemText {
            get {
                return ResourceManager.GetString("ReportViewerStopMenuItemText", resourceCulture);
            }
        }
        
        internal static string ReportViewerTextNotFound {
            get {
                return ResourceManager.GetString("ReportViewerTextNotFound", resourceCulture);
            }
        }
        
        internal static string ReportViewerTodayIs {
            get {
                return ResourceManager.GetString("ReportViewerTodayIs", resourceCulture);
            }
        }
        
        internal static string ReportViewerTotalPagesToolTip {
            get {
                return ResourceManager.GetString("ReportViewerTotalPagesToolTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerTrueValueText {
            get {
                return ResourceManager.GetString("ReportViewerTrueValueText", resourceCulture);
            }
        }
        
        internal static string ReportViewerUserNamePrompt {
            get {
                return ResourceManager.GetString("ReportViewerUserNamePrompt", resourceCulture);
            }
        }
        
        internal static string ReportViewerViewReportButtonText {
            get {
                return ResourceManager.GetString("ReportViewerViewReportButtonText", resourceCulture);
            }
        }
        
        internal static string ReportViewerZoomControlTip {
            get {
                return ResourceManager.GetString("ReportViewerZoomControlTip", resourceCulture);
            }
        }
        
        internal static string ReportViewerZoomToPageWidth {
            get {
                return ResourceManager.GetString("ReportViewerZoomToPageWidth", resourceCulture);
            }
        }
        
        internal static string ReportViewerZoomToWholePage {
            get {
                return ResourceManager.GetString("ReportViewerZoomToWholePage", resourceCulture);
            }
        }
        
        internal static string UnexpectedException {
            get {
                return ResourceManager.GetString("UnexpectedException", resourceCulture);
            }
        }
        
        internal static string UserDifferentFromTokenValue {
            get {
                return ResourceManager.GetString("UserDifferentFromTokenValue", resourceCulture);
            }
        }
        
        internal static string UserNotPreauthenticated {
            get {
                return ResourceManager.GetString("UserNotPreauthenticated", resourceCulture);
            }
        }
        
        internal static string UserSuccessfullyAuthenticated {
            get {
                return ResourceManager.GetString("UserSuccessfullyAuthenticated", resourceCulture);
            }
        }
        
        internal static string UserSuccessfullyPreauthenticated {
            get {
                return ResourceManager.GetString("UserSuccessfullyPreauthenticated", resourceCulture);
            }
        }
    }
}
