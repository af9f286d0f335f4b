namespace Nirvana.Web.Resources {
    using System;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DiagnosticResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal DiagnosticResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Nirvana.Web.Resources.DiagnosticResource", typeof(DiagnosticResource).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AccountName {
            get {
                return ResourceManager.GetString("AccountName", resourceCulture);
            }
        }

        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }

        internal static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }

        internal static string AssemblyVersion {
            get {
                return ResourceManager.GetString("AssemblyVersion", resourceCulture);
            }
        }

        internal static string AuthenticateUser {
            get {
                return ResourceManager.GetString("AuthenticateUser", resourceCulture);
            }
        }

        internal static string Available {
            get {
                return ResourceManager.GetString("Available", resourceCulture);
            }
        }

        internal static string ClearcaseVersion {
            get {
                return ResourceManager.GetString("ClearcaseVersion", resourceCulture);
            }
        }

        internal static string ConfigurationParameters {
            get {
                return ResourceManager.GetString("ConfigurationParameters", resourceCulture);
            }
        }

        internal static string ConfiguredConnections {
            get {
                return ResourceManager.GetString("ConfiguredConnections", resourceCulture);
            }
        }

        internal static string ConnectionKey {
            get {
                return ResourceManager.GetString("ConnectionKey", resourceCulture);
            }
        }

        internal static string ConnectionString {
            get {
                return ResourceManager.GetString("ConnectionString", resourceCulture);
            }
        }

        internal static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }

        internal static string DatabaseInformation {
            get {
                return ResourceManager.GetString("DatabaseInformation", resourceCulture);
            }
        }

        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        internal static string DiagnosticReport {
            get {
                return ResourceManager.GetString("DiagnosticReport", resourceCulture);
            }
        }

        internal static string ErrorOnly {
            get {
                return ResourceManager.GetString("ErrorOnly", resourceCulture);
            }
        }

        internal static string EventLog {
            get {
                return ResourceManager.GetString("EventLog", resourceCulture);
            }
        }

        internal static string FileShares {
            get {
                return ResourceManager.GetString("FileShares", resourceCulture);
            }
        }

        internal static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }

        internal static string FilterCriteria {
            get {
                return ResourceManager.GetString("FilterCriteria", resourceCulture);
            }
        }

        internal static string FilterRefresh {
            get {
                return ResourceManager.GetString("FilterRefresh", resourceCulture);
            }
        }

        internal static string FullName {
            get {
                return ResourceManager.GetString("FullName", resourceCulture);
            }
        }

        internal static string Generate {
            get {
                return ResourceManager.GetString("Generate", resourceCulture);
            }
        }

        internal static string ImpersonateUser {
            get {
                return ResourceManager.GetString("ImpersonateUser", resourceCulture);
            }
        }

        internal static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }

        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }

        internal static string Log {
            get {
                return ResourceManager.GetString("Log", resourceCulture);
            }
        }

        internal static string LogFrom {
            get {
                return ResourceManager.GetString("LogFrom", resourceCulture);
            }
        }

        internal static string LogSeverityMessage {
            get {
                return ResourceManager.GetString("LogSeverityMessage", resourceCulture);
            }
        }

        internal static string LogTill {
            get {
                return ResourceManager.GetString("LogTill", resourceCulture);
            }
        }

        internal static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        internal static string MsiVersion {
            get {
                return ResourceManager.GetString("MsiVersion", resourceCulture);
            }
        }

        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        internal static string Package {
            get {
                return ResourceManager.GetString("Package", resourceCulture);
            }
        }

        internal static string PackageLabel {
            get {
                return ResourceManager.GetString("PackageLabel", resourceCulture);
            }
        }

        internal static string PackageName {
            get {
                return ResourceManager.GetString("PackageName", resourceCulture);
            }
        }

        internal static string Parameters {
            get {
                return ResourceManager.GetString("Parameters", resourceCulture);
            }
        }

        internal static string Provider {
            get {
                return ResourceManager.GetString("Provider", resourceCulture);
            }
        }

        internal static string Reporting {
            get {
                return ResourceManager.GetString("Reporting", resourceCulture);
            }
        }

        internal static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }

        internal static string Section {
            get {
                return ResourceManager.GetString("Section", resourceCulture);
            }
        }

        internal static string SelectedErrorText {
            get {
                return ResourceManager.GetString("SelectedErrorText", resourceCulture);
            }
        }

        internal static string Setting {
            get {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }

        internal static string SeverityFilter {
            get {
                return ResourceManager.GetString("SeverityFilter", resourceCulture);
            }
        }

        internal static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }

        internal static string SubscriptionServiceAvailable {
            get {
                return ResourceManager.GetString("SubscriptionServiceAvailable", resourceCulture);
            }
        }

        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }

        internal static string TimeWithFormat {
            get {
                return ResourceManager.GetString("TimeWithFormat", resourceCulture);
            }
        }

        internal static string Transactional {
            get {
                return ResourceManager.GetString("Transactional", resourceCulture);
            }
        }

        internal static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        internal static string Url {
            get {
                return ResourceManager.GetString("Url", resourceCulture);
            }
        }

        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }

        internal static string UserAccounts {
            get {
                return ResourceManager.GetString("UserAccounts", resourceCulture);
            }
        }

        internal static string UserId {
            get {
                return ResourceManager.GetString("UserId", resourceCulture);
            }
        }

        internal static string UserRoles {
            get {
                return ResourceManager.GetString("UserRoles", resourceCulture);
            }
        }

        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }

        internal static string WarningAndError {
            get {
                return ResourceManager.GetString("WarningAndError", resourceCulture);
            }
        }

        internal static string WebUrls {
            get {
                return ResourceManager.GetString("WebUrls", resourceCulture);
            }
        }
    }
}
