/*
 * Resolves the numeric Microsoft Project field constants for a set of enterprise task custom
 * fields from their display names, and caches each one in a static nullable field after the first
 * lookup. Every property calls into EpmApplication.Application, so that application must be
 * assigned before any of them is read. The nested Values classes hold text values that callers
 * compare against or write into custom fields. The caches are static and never cleared, so a
 * constant resolved once is reused for the rest of the process, even after another project is
 * opened.
 */
using System;
using Norvotor.Epm.Services;
using Norvotor.Epm.BusinessEntities;
using EpmEntities = Norvotor.Epm.Entities;

using MSProject = Microsoft.Office.Interop.MSProject;

namespace Norvotor.Epm.Addins.Common
{
    /// <summary>
    /// Each property below follows one lazy pattern: look the field up once by its display name
    /// with pjTask as the field type, store the result, and return it on every later read.
    /// </summary>
    public static class CustomFields
    {
        /// <summary>
        /// Null means the name has not been resolved yet; HasValue is the only test used to decide
        /// whether to ask Project again.
        /// </summary>
        private static MSProject.PjField? _btawTraceFlag;
        private static MSProject.PjField? _obs;
        private static MSProject.PjField? _budgetCode;
        private static MSProject.PjField? _scObjectType;
        private static MSProject.PjField? _scObjectNumber;
        private static MSProject.PjField? _scStatus;
        private static MSProject.PjField? _scRelationType;
        private static MSProject.PjField? _scPriority;
        private static MSProject.PjField? _scSteeringCommittee;
        private static MSProject.PjField? _scExecutionTeam;
        private static MSProject.PjField? _scExecutionWorkEntity;
        private static MSProject.PjField? _scExecutionUsers;
        private static MSProject.PjField? _scRelease;
        private static MSProject.PjField? _scRequiredByDate;
        private static MSProject.PjField? _scEstimatedWorkload;
        private static MSProject.PjField? _scImplementationDate;
        private static MSProject.PjField? _scStopUpdates;
        private static MSProject.PjField? _scObjectStructureManuallyAdapted;
        private static MSProject.PjField? _scTimeStampLastModified;
        private static MSProject.PjField? _scStaCombination;
        private static MSProject.PjField? _mmLevelOrder;
        private static MSProject.PjField? _pwaShowOnTimesheet;
        private static MSProject.PjField? _archStaCombination;
        private static MSProject.PjField? _meta;
        private static MSProject.PjField? _archObs;
        private static MSProject.PjField? _autoTaskOwnerSync;

        #region Values

        /// <summary>
        /// Plain string values for field contents, not PjField constants.
        /// </summary>
        public static class Values 
        {
            /// <summary>
            /// Stored as the strings "1" and "0", so callers must compare them as text rather than
            /// as numbers.
            /// </summary>
            public static class LutStopUpdates
            {
                public const string Yes = "1";
                public const string No = "0";
            }

            /// <summary>
            /// Word-form counterpart to LutStopUpdates; an ordinal comparison such as string.Equals
            /// must match this exact casing.
            /// </summary>
            public static class LutYesNo
            {
                public const string Yes = "Yes";
                public const string No = "No";
            }
        }

        #endregion

        #region Properties

        // BTAW Trace Flag
        public static MSProject.PjField BtawTraceFlag
        {
            // Resolves "BTAW Trace Flag". ViewUtil.SetViewBtaw filters on the same display name,
            // so renaming the enterprise field affects both places.
            get
            {
                // If the lookup throws, the assignment never happens and HasValue stays false, so
                // the next read tries again instead of caching a failure.
                if (!_btawTraceFlag.HasValue)
                    _btawTraceFlag = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("BTAW Trace Flag", MSProject.PjFieldType.pjTask);
                // HasValue is true at this point, so reading Value does not throw.
                return _btawTraceFlag.Value;
            }
        }

        // OBS 
        public static MSProject.PjField Obs
        {
            // Resolves "OBS". ArchObs resolves the separate field "ARCH_OBS", and the two caches
            // are independent.
            get
            {
                if (!_obs.HasValue)
                    _obs = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("OBS", MSProject.PjFieldType.pjTask);
                return _obs.Value;
            }
        }

        // BudgetCode 
        public static MSProject.PjField BudgetCode
        {
            // Resolves "BudgetCode", written without a space; ScStaCombination looks up a
            // different name, "SC BudgetCode".
            get
            {
                if (!_budgetCode.HasValue)
                    _budgetCode = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("BudgetCode", MSProject.PjFieldType.pjTask);
                return _budgetCode.Value;
            }
        }

        // SC_Object_Type
        public static MSProject.PjField ScObjectType
        {
            // The display name uses spaces ("SC Object Type"), not the underscores in the comment
            // above; the lookup goes by the quoted string only.
            get
            {
                if (!_scObjectType.HasValue)
                    _scObjectType = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Object Type", MSProject.PjFieldType.pjTask);
                return _scObjectType.Value;
            }
        }

        // SC_Object_Number
        public static MSProject.PjField ScObjectNumber
        {
            get
            {
                if (!_scObjectNumber.HasValue)
                    _scObjectNumber = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Object Number", MSProject.PjFieldType.pjTask);
                return _scObjectNumber.Value;
            }
        }

        // SC_Status
        public static MSProject.PjField ScStatus
        {
            // Resolved as a task field (pjTask). A field of another entity type would need its own
            // property with a different PjFieldType.
            get
            {
                if (!_scStatus.HasValue)
                    _scStatus = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Status", MSProject.PjFieldType.pjTask);
                return _scStatus.Value;
            }
        }

        // SC_RelationType
        public static MSProject.PjField ScRelationType
        {
            get
            {
                if (!_scRelationType.HasValue)
                    _scRelationType = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Relation Type", MSProject.PjFieldType.pjTask);
                return _scRelationType.Value;
            }
        }

        // SC_Priority
        public static MSProject.PjField ScPriority
        {
            // Reading this before EpmApplication.Application is assigned calls
            // FieldNameToFieldConstant on a null reference, which throws and leaves the cache
            // empty.
            get
            {
                if (!_scPriority.HasValue)
                    _scPriority = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Priority", MSProject.PjFieldType.pjTask);
                return _scPriority.Value;
            }
        }

        // SC_Steering_Committee
        public static MSProject.PjField ScSteeringCommittee
        {
            get
            {
                if (!_scSteeringCommittee.HasValue)
                    _scSteeringCommittee = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Steering Committee", MSProject.PjFieldType.pjTask);
                return _scSteeringCommittee.Value;
            }
        }

        // SC_Execution_Team
        public static MSProject.PjField ScExecutionTeam
        {
            // Execution team, work entity and users are three separate fields, each with its own
            // cache and its own lookup.
            get
            {
                if (!_scExecutionTeam.HasValue)
                    _scExecutionTeam = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Execution Team", MSProject.PjFieldType.pjTask);
                return _scExecutionTeam.Value;
            }
        }

        // SC_Execution_Work_Entity
        public static MSProject.PjField ScExecutionWorkEntity
        {
            get
            {
                if (!_scExecutionWorkEntity.HasValue)
                    _scExecutionWorkEntity = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Execution Work Entity", MSProject.PjFieldType.pjTask);
                return _scExecutionWorkEntity.Value;
            }
        }

        // SC_Execution_Users
        public static MSProject.PjField ScExecutionUsers
        {
            get
            {
                if (!_scExecutionUsers.HasValue)
                    _scExecutionUsers = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Execution Users", MSProject.PjFieldType.pjTask);
                return _scExecutionUsers.Value;
            }
        }

        // SC_Release
        public static MSProject.PjField ScRelease
        {
            get
            {
                if (!_scRelease.HasValue)
                    _scRelease = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Release", MSProject.PjFieldType.pjTask);
                return _scRelease.Value;
            }
        }

        // SC_Required_By_Date
        public static MSProject.PjField ScRequiredByDate
        {
            // The lookup string uses a lowercase "by", unlike the capitalised words in the other
            // names.
            get
            {
                if (!_scRequiredByDate.HasValue)
                    _scRequiredByDate = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Required by Date", MSProject.PjFieldType.pjTask);
                return _scRequiredByDate.Value;
            }
        }

        // SC_EstimatedWorkload
        public static MSProject.PjField ScEstimatedWorkload
        {
            get
            {
                if (!_scEstimatedWorkload.HasValue)
                    _scEstimatedWorkload = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Estimated Workload", MSProject.PjFieldType.pjTask);
                return _scEstimatedWorkload.Value;
            }
        }

        // SC_Implementation_Date
        public static MSProject.PjField ScImplementationDate 
        {
            get
            {
                if (!_scImplementationDate.HasValue)
                    _scImplementationDate = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Implementation Date", MSProject.PjFieldType.pjTask);
                return _scImplementationDate.Value;
            }
        }

        // SC_StopUpdates
        public static MSProject.PjField ScStopUpdates
        {
            // Among the SC fields, only this one spells its display name with underscores
            // ("SC_Stop_Updates") instead of spaces.
            get
            {
                if (!_scStopUpdates.HasValue)
                    _scStopUpdates = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC_Stop_Updates", MSProject.PjFieldType.pjTask);
                return _scStopUpdates.Value;
            }
        }

        // Object Structure Manually Adapted
        public static MSProject.PjField ScObjectStructureManuallyAdapted
        {
            // Resolves "SC Object Structure Manually Adapted"; the property name keeps the SC
            // prefix, although the comment above does not.
            get
            {
                if (!_scObjectStructureManuallyAdapted.HasValue)
                    _scObjectStructureManuallyAdapted = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Object Structure Manually Adapted", MSProject.PjFieldType.pjTask);
                return _scObjectStructureManuallyAdapted.Value;
            }
        }

        // TimestampOfLastModification
        public static MSProject.PjField ScTimeStampLastModified
        {
            // The field name is "SC Time Stamp Last Modified", not the wording in the comment
            // above.
            get
            {
                if (!_scTimeStampLastModified.HasValue)
                    _scTimeStampLastModified = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC Time Stamp Last Modified", MSProject.PjFieldType.pjTask);
                return _scTimeStampLastModified.Value;
            }
        }

        // StaCombination
        public static MSProject.PjField ScStaCombination
        {
            // Despite the property name, the field looked up is "SC BudgetCode";
            // ArchStaCombination uses "ARCH_STA Combination" instead.
            get
            {
                if (!_scStaCombination.HasValue)
                    _scStaCombination = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("SC BudgetCode", MSProject.PjFieldType.pjTask);
                return _scStaCombination.Value;
            }
        }

        // MM_LevelOrder 
        public static MSProject.PjField MmLevelOrder
        {
            // Resolves "MM Level Order", one of the few names here without the SC prefix.
            get
            {
                if (!_mmLevelOrder.HasValue)
                    _mmLevelOrder = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("MM Level Order", MSProject.PjFieldType.pjTask);
                return _mmLevelOrder.Value;
            }
        }

        // PwaShowOnTimesheet
        public static MSProject.PjField PwaShowOnTimesheet
        {
            // Looks up "ShowOnTimesheet", without the Pwa prefix that the property name carries.
            get
            {
                if (!_pwaShowOnTimesheet.HasValue)
                    _pwaShowOnTimesheet = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("ShowOnTimesheet", MSProject.PjFieldType.pjTask);
                return _pwaShowOnTimesheet.Value;
            }
        }

        // Archived STA Combination
        public static MSProject.PjField ArchStaCombination
        {
            // "ARCH_STA Combination" mixes an underscore and a space in one name, and the lookup
            // string must keep both exactly.
            get
            {
                if (!_archStaCombination.HasValue)
                    _archStaCombination = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("ARCH_STA Combination", MSProject.PjFieldType.pjTask);
                return _archStaCombination.Value;
            }
        }

        // META
        public static MSProject.PjField Meta
        {
            // Resolves the field named "META" in capitals.
            get
            {
                if (!_meta.HasValue)
                    _meta = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("META", MSProject.PjFieldType.pjTask);
                return _meta.Value;
            }
        }

        // Archived OBS
        public static MSProject.PjField ArchObs
        {
            // Paired with Obs, but it resolves its own field, "ARCH_OBS", and keeps its own cache.
            get
            {
                if (!_archObs.HasValue)
                    _archObs = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("ARCH_OBS", MSProject.PjFieldType.pjTask);
                return _archObs.Value;
            }
        }

        // AutoTaskOwnerSynchronisation
        public static MSProject.PjField AutoTaskOwnerSync
        {
            // Resolves "Auto Task Owner Sync".
            get
            {
                if (!_autoTaskOwnerSync.HasValue)
                    _autoTaskOwnerSync = ((MSProject._MSProject)EpmApplication.Application).FieldNameToFieldConstant("Auto Task Owner Sync", MSProject.PjFieldType.pjTask);
                return _autoTaskOwnerSync.Value;
            }
        }


        #endregion

    }
}
