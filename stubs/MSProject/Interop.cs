// Stand-in for Microsoft Project's interop assembly (Microsoft.Office.Interop.MSProject): the enums, event signatures and
// the _MSProject methods the NORVOTOR add-in calls that the add-in's own interop sources do not hold.
// Application, Project and the other objects are the plain in-memory MS Project application in Application.cs / Objects.cs.
using System;

namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>Field constants (task fields). Enterprise custom fields get constants from pjTaskEnterpriseText1 on.</summary>
    public enum PjField
    {
        pjTaskName = 0x0B40000E,
        pjTaskID = 0x0B400017,
        pjTaskStart = 0x0B400023,
        pjTaskFinish = 0x0B400024,
        pjTaskUniqueID = 0x0B400062,
        pjTaskResourceNames = 0x0B40018A,
        pjTaskActive = 0x0B4004B0,
        pjTaskIsPublished = 0x0B4004D5,
        pjTaskStatusManagerName = 0x0B4004D6,
        pjTaskEnterpriseText1 = 0x0B400800
    }

    public enum PjWorkUnits { pjMinute = 1, pjHour = 2, pjDay = 3, pjWeek = 4, pjMonthUnit = 5 }

    public enum PjAccrueAt { pjStart = 1, pjEnd = 2, pjProrated = 3 }

    /// <summary>The methods the add-in reaches through the _MSProject interface of the application.</summary>
    public interface _MSProject
    {
        PjField FieldNameToFieldConstant(string FieldName, PjFieldType FieldType = PjFieldType.pjTask);
        bool FilterEdit(object Name, object TaskFilter = null, object Create = null, object OverwriteExisting = null, object Parent = null,
            object NewName = null, object FieldName = null, object NewFieldName = null, object Test = null, object Value = null,
            object Operation = null, object ShowInMenu = null, object ShowSummaryTasks = null);
        bool TableEdit(object Name, object TaskTable = null, object Create = null, object OverwriteExisting = null, object NewName = null,
            object FieldName = null, object NewFieldName = null, object Title = null, object Width = null, object Align = null,
            object ShowInMenu = null, object LockFirstColumn = null);
        bool ViewEditSingle(object Name, object Create = null, object NewName = null, object Screen = null, object ShowInMenu = null,
            object HighlightFilter = null, object Table = null, object Filter = null, object Group = null);
        bool ViewApply(object Name, object SinglePane = null, object Toggle = null);
        bool WindowNewWindow(object Project = null, object View = null, object ShowDialog = null, object Visible = null);
    }

    public delegate void EProjectApp_NewProjectEventHandler(Project pj);
    public delegate void EProjectApp_WindowActivateEventHandler(Window activatedWindow);
    public delegate void EProjectApp_ProjectBeforeSave2EventHandler(Project pj, bool SaveAsUi, EventInfo Info);
    public delegate void EProjectApp_ProjectBeforeTaskChange2EventHandler(Task tsk, PjField Field, object NewVal, EventInfo Info);
    public delegate void EProjectApp_ProjectBeforeTaskDelete2EventHandler(Task tsk, EventInfo Info);
    public delegate void EProjectApp_ProjectBeforeAssignmentChangeEventHandler(Assignment asg, PjAssignmentField Field, object NewVal, ref bool Cancel);
    public delegate void EProjectApp_ProjectBeforeAssignmentChange2EventHandler(Assignment asg, PjAssignmentField Field, object NewVal, EventInfo Info);
    public delegate void EProjectApp_ProjectBeforeAssignmentDelete2EventHandler(Assignment asg, EventInfo Info);
    public delegate void EProjectApp_ProjectBeforePublishEventHandler(Project pj, ref bool Cancel);
    public delegate void EProjectApp_ConnectionStatusChangedEventHandler(bool online);

    /// <summary>Handed to the Before... events; a handler sets Cancel to stop the action.</summary>
    public class EventInfo
    {
        public bool Cancel { get; set; }
    }
}

namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>
    /// The add-in's interop sources were embedded interop types (NoPIA local types marked [TypeIdentifier]); the compiler hides
    /// such types when they come from a referenced assembly. Here they form the interop assembly itself, so within this namespace
    /// [TypeIdentifier] binds to this marker instead of System.Runtime.InteropServices.TypeIdentifierAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Struct | AttributeTargets.Delegate)]
    internal sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute() { }
        public TypeIdentifierAttribute(string scope, string identifier) { }
    }
}
