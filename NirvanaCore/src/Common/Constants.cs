using System;
using System.Security.Principal;

namespace Nirvana.Core.Common
{
    /// <summary>
    /// Contains constants like Result values and names
    /// </summary>
    public static class Constants
	{
        /// <summary>
        /// Application Types
        /// </summary>
        public const String BatchApplication = "BatchApplication";

        /// <summary>
        /// Application Types
        /// </summary>
        public const String SmartClient = "SmartClient";

        /// <summary>
        /// Application Types
        /// </summary>
        public const String WebApplication = "WebApplication";

        /// <summary>
        /// Application Types
        /// </summary>
        public const String WebService = "WebService";

        /// <summary>
        /// Fifth application type value, used like the four constants above it.
        /// </summary>
        public const String WindowsService = "WindowsService";

        /// <summary>
        /// The default error level signifying success, this is used in batch applications
        /// </summary>
        public const int ErrorLevelSuccess = 0;

        /// <summary>
        /// The default error level signifying failure, this is used in batch applications
        /// </summary>
        public const int ErrorLevelFailure = 1;

        /// <summary>
        /// The key for the value containing the jobMap
        /// </summary>
        internal const String JobMapKey = "__KF_JobMapKey__";

        /// <summary>
        /// The key for the value containing the UserProfile
        /// </summary>
        internal const String UserProfileKey = "__KF_UserProfileKey__";

        /// <summary>
        /// The key for the value containing the session.
        /// </summary>
        internal const String SessionKey = "__KF_SessionKey__";

        /// <summary>
        /// The key for the value containing the ScenarioMaps
        /// </summary>
        internal const String ScenarioMapsKey = "__KF_ScenarioMapsKey__";

        /// <summary>
        /// The key for the value containing the URL to call when RunScenario is requested
        /// </summary>
        internal const String ScenarioEnteredKey = "__KF_ScenarioEntered__";

        /// <summary>
        /// The key for the value containing the URL to call when ReturnScenario is requested
        /// </summary>
        internal const String ScenarioReturnedKey = "__KF_ScenarioReturned__";

        /// <summary>
        /// The key for the value containing the Scenario Message. 
        /// </summary>
        internal const String ScenarioMessageKey = "__KF_ScenarioMessage__";

        /// <summary>
        /// Key that maps to a value (Uri) directing the User to some Help resource
        /// </summary>
        public const String HelpUrlKey = "__KF_HelpUrlKey__";

        /// <summary>
        /// The key for the value indicating whether tracing is enabled.
        /// </summary>
        internal const String TraceEnabledKey = "__KF_TraceEnabled__";


        #region Errors

        /// <summary>
        /// These are public const, so their values are copied into calling assemblies at compile
        /// time and changing one means rebuilding every caller. Each value is the code at the start
        /// of its name, so renaming the descriptive suffix leaves the key unchanged.
        /// </summary>
        public const string FWK_00001_ErrorConcurrency = "FWK_00001";
        public const string FWK_00002_ErrorNoPendingChanges = "FWK_00002";
        public const string FWK_00003_ErrorNotImplemented = "FWK_00003";
        public const string FWK_00004_ErrorLastOperationHadErrors = "FWK_00004";
        public const string FWK_00005_ErrorNoErrorContext = "FWK_00005";
        public const string FWK_00006_ErrorLanguageIdNotFound = "FWK_00006";
        public const string FWK_00015_ErrorNoMessageContext = "FWK_00015";
        public const string FWK_00016_ErrorNoDefaultLanguageSet = "FWK_00016";
        /// <summary>
        /// The 001xx codes cover batch jobs, job parameters and job maps.
        /// </summary>
        public const string FWK_00100_ErrorUnknownBatchJob = "FWK_00100";
        public const string FWK_00101_ErrorMissingJobParameter = "FWK_00101";
        public const string FWK_00102_ErrorJobInstantationFailed = "FWK_00102";
        public const string FWK_00103_ErrorCannotLoadJobMap = "FWK_00103";
        public const string FWK_00104_ErrorAbortedMasterJob = "FWK_00104";
        public const string FWK_00105_ErrorAbortedWorkerJob = "FWK_00105";
        /// <summary>
        /// From here on the codes carry no number, and value and constant name are the same text,
        /// for example FWK_UserNotFound holds "FWK_UserNotFound".
        /// </summary>
        public const string FWK_FieldIsInvalid = "FWK_FieldIsInvalid";
        public const string FWK_FieldIsRequired = "FWK_FieldIsRequired";
        public const string FWK_UserNotFound = "FWK_UserNotFound";
        public const string FWK_LanguageIsUnknownToGlobalizationManager = "FWK_LanguageIsUnknownToGlobalizationManager";
        public const string FWK_UnknownRoleForCurrentUser = "FWK_UnknownRoleForCurrentUser";

        #endregion
    }

}
