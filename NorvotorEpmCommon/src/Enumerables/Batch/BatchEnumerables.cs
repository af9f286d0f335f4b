/*
 * Integer-backed enums for batch configuration: budget code levels, configuration modules and
 * parameters, value types, processing types, return codes, source file choices and status codes. A
 * member without an explicit value takes the previous member's value plus one, so several values
 * depend on their neighbours.
 */
namespace Norvotor.Epm.Common.Enumerables.Batch
{
    /// <summary>
    /// Level2 follows Level1 and is 2.
    /// </summary>
    public enum EBudgetCodeKey : int
    {
        Level1 = 1
       ,Level2
    }

    /// <summary>
    /// Module ids are explicit and grouped in ranges: 10 to 16, 121 to 125, then 211 upward; a new
    /// member needs its own unused value.
    /// </summary>
    public enum EConfigurationModules : int
    {
        SHARED = 10            // -> no module specific parameters 
       ,Manager = 11
       ,Settings = 12
       ,TTAWP = 13
       ,POSUM = 14
       ,ServiceCenter = 15
       ,BudgetCodeSearch = 16

       ,TSpopulation = 121
       ,TSLayout = 122
       ,TStotals = 123
       ,TSxxx = 124
       ,TSyyy = 125

       ,Calculate_POVDate = 211

       ,TacticalFileType = 221
       ,TacticalFileType_OBS = 222
       ,OBS = 223
       ,STA_budgetcode = 224
       ,WBS_budgetcode = 225
       ,TacticalBudgets = 226

       ,Assignments = 227
       ,Resources = 228
       ,FeedbackTimeRegistrations = 229

       ,ID2users = 231
       ,ID2groups = 232
       ,META2EPM = 241
       ,ImportServiceCenterObjects = 251
       ,ExportTimeRegistrations = 261
       ,ExportTimeRegistrations2 = 271
       ,ExportWBSSAP = 281
    }

    /// <summary>
    /// Implicit members follow the previous one: ModifiedPovDateActive 2, Logging 11, LimitDate 14,
    /// MoratoriumDate 15, FileName 31, ArchivingPath 51, ArchivingFileName 52, LUTName 61.
    /// Declaration order isn't numeric order, e.g. BudgetCodeKey 150 precedes ID2Users_Domain 70.
    /// </summary>
    public enum EConfigurationParameter : int
    {
        POVDate = 1
       ,ModifiedPovDateActive
       ,Enabled = 10
       ,Logging
       ,Blackhole = 13
       ,LimitDate
       ,MoratoriumDate
       ,SourceFiles = 22
       ,FilePath = 30
       ,FileName
       ,FileName2 = 41
       ,Archiving = 50
       ,ArchivingPath
       ,ArchivingFileName
       ,LUTAction = 60
       ,LUTName
       ,BudgetCodeKey = 150
       ,ID2Users_Domain = 70
       ,ID2_Application = 160
       ,ID2_Pillar = 161
       ,ArchiveAndDeleteObjects = 1543
       ,CheckExportDate = 170
       ,ExportFileType = 1518
       ,CleanUpAfterNumberOfDays = 1532
       ,IncludedPathParameters = 1530
       ,ExcludedModuleNames = 1531
       ,CurrentInstance = 1533
       ,ExportMultipleFiles = 1534
       ,HoursInDay = 1535
       ,DetailedLogging = 1536
       ,WaitUntilPsiComplete = 1537
       ,AutoDistPovDateDays = 1538
       ,AutoDistributeEnabled = 1539
       ,SubmitRedistributionCodes = 1540
       ,ExportCsv = 1541
       ,ExportXml = 1542
    }

    public enum EConfigurationValueType : int
    {
        ValueString = 1
       ,ValueDecimal
       ,ValueFlag
       ,ValueDate
       ,ValueBlob
    }

    public enum EProcessingType : int
    {
        Replace = 1
       ,Enrich
    }

    /// <summary>
    /// Succes is 0 here while EStatusCode.Success is 1, so casting one enum's value to the other
    /// maps to the wrong member.
    /// </summary>
    public enum EReturnCode : int
    {
        Succes = 0
       ,Failed = 1
       ,Warning = 2
    }

    /// <summary>
    /// AllFiles 1, MostRecentFile 2, OldestFile 3; the default value 0 matches no member.
    /// </summary>
    public enum ESourceFiles : int
    {
        AllFiles = 1
       ,MostRecentFile
       ,OldestFile
    }

    public enum EStatusCode : int
    {
        Success = 1
       ,PartiallyFailed
       ,Failed
    }
}
