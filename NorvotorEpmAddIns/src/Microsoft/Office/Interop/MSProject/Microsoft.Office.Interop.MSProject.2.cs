/*
 * Declares managed views of Microsoft Project's COM automation types: integer constant
 * enumerations plus interfaces for profiles, resources, tasks, tables and the current selection.
 * Each interface is marked ComImport, so the runtime wraps a live COM object handed out by Project
 * rather than letting code construct or implement one. Each call reaches Project through the
 * DispId on the member, and the MarshalAs rules convert arguments and results. Collections such as
 * Tasks and Resources yield Task and Resource objects through indexers and enumerators, and
 * Selection leads into Tasks. TypeIdentifier lets the runtime treat each type as equivalent to the
 * identically identified type in other assemblies, and warning 1591 (missing XML comments) is
 * disabled for the whole file.
 */
#pragma warning disable 1591

namespace Microsoft.Office.Interop.MSProject
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using System.Collections;

    /// <summary>
    /// Enum values cross into Project as plain integers, so each number must stay exactly as
    /// Project's type library defines it; only the names are local to C#.
    /// </summary>
    [Guid("EE3D5840-BD84-11CF-B4C6-00A0C905437F")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjFieldType")]
    public enum PjFieldType
    {
        pjTask = 0,
        pjResource = 1,
        pjProject = 2
    }

    /// <summary>
    /// The numbers are not contiguous (0, then 3 to 5, 11, 20 to 23), so they cannot be used as a
    /// range or loop index; for example pjXLSX is 20, not the sixth value 5.
    /// </summary>
    [Guid("708BF2E0-9222-11CF-982C-00AA00322803")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjFileFormat")]
    public enum PjFileFormat
    {
        pjMPP = 0,
        pjTXT = 3,
        pjCSV = 4,
        pjXLS = 5,
        pjMPT = 11,
        pjXLSX = 20,
        pjXLSB = 21,
        pjMPP9 = 22,
        pjMPP12 = 23
    }

    [Guid("AC4A7E94-53A5-4520-99C1-94BF31AAAC61")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjItemType")]
    public enum PjItemType
    {
        pjTaskItem = 0,
        pjResourceItem = 1,
        pjOtherItem = 2
    }

    /// <summary>
    /// January is 1 and December 12, the same numbering as DateTime.Month, so a cast maps directly:
    /// a March date gives Month 3, which is pjMarch.
    /// </summary>
    [Guid("C65CA460-670B-11CF-A59F-00AA004CCFE1")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjMonth")]
    public enum PjMonth
    {
        pjJanuary = 1,
        pjFebruary = 2,
        pjMarch = 3,
        pjApril = 4,
        pjMay = 5,
        pjJune = 6,
        pjJuly = 7,
        pjAugust = 8,
        pjSeptember = 9,
        pjOctober = 10,
        pjNovember = 11,
        pjDecember = 12
    }

    [Guid("DBFCF830-922B-11CF-982C-00AA00322803")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjPlacement")]
    public enum PjPlacement
    {
        pjBefore = 0,
        pjAfter = 1,
        pjBeforeWithSpace = 2,
        pjAfterWithSpace = 3
    }

    [Guid("C1598A44-9CE0-4A34-A7D0-8C8C0CA707EB")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjProfileConnectionState")]
    public enum PjProfileConnectionState
    {
        pjProfileOffline = 0,
        pjProfileOnline = 1
    }

    [Guid("59E971BC-A267-4366-B230-17A336064232")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjProfileType")]
    public enum PjProfileType
    {
        pjLocalProfile = 0,
        pjServerProfile = 1
    }

    /// <summary>
    /// pjProjectTypeUnsaved is 0, so an uninitialized field of this enum reads as unsaved rather
    /// than as any saved or enterprise kind.
    /// </summary>
    [Guid("EFE3314B-3460-4231-BFE5-D1E42D807CAC")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjProjectType")]
    public enum PjProjectType
    {
        pjProjectTypeUnsaved = 0,
        pjProjectTypeNonEnterprise = 1,
        pjProjectTypeEnterpriseCheckedOut = 2,
        pjProjectTypeEnterpriseReadOnly = 3,
        pjProjectTypeEnterpriseGlobalCheckedOut = 4,
        pjProjectTypeEnterpriseGlobalInMemory = 5,
        pjProjectTypeEnterpriseGlobalLocal = 6,
        pjProjectTypeEnterpriseResourcesCheckedOut = 7,
        pjProjectTypeBasicProjectSite = 8
    }

    [Guid("ADB236E0-119D-11D0-A533-00A0C904DE55")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjTaskFixedType")]
    public enum PjTaskFixedType
    {
        pjFixedUnits = 0,
        pjFixedDuration = 1,
        pjFixedWork = 2
    }

    /// <summary>
    /// The values are the odd numbers 3 to 11, not 0 to 4, so turning a list position into a unit
    /// needs an explicit mapping; casting position 1 would give 1, which names no member.
    /// </summary>
    [Guid("C1CC3430-923C-11CF-982C-00AA00322803")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjUnit")]
    public enum PjUnit
    {
        pjMinute = 3,
        pjHour = 5,
        pjDay = 7,
        pjWeek = 9,
        pjMonthUnit = 11
    }

    /// <summary>
    /// Numbering starts at 1, so default(PjViewScreen) is 0 and matches no member; a variable must
    /// be assigned before it is passed to Project.
    /// </summary>
    [Guid("115C05A0-9230-11CF-982C-00AA00322803")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjViewScreen")]
    public enum PjViewScreen
    {
        pjGantt = 1,
        pjNetworkDiagram = 2,
        pjRelationshipDiagram = 3,
        pjTaskForm = 4,
        pjTaskSheet = 5,
        pjResourceForm = 6,
        pjResourceSheet = 7,
        pjResourceGraph = 8,
        pjRSVDoNotUse = 9,
        pjTaskDetailsForm = 10,
        pjTaskNameForm = 11,
        pjResourceNameForm = 12,
        pjCalendar = 13,
        pjTaskUsage = 14,
        pjResourceUsage = 15,
        pjTimeline = 16,
        pjResourceScheduling = 17
    }

    /// <summary>
    /// Sunday is 1 here, while System.DayOfWeek has Sunday as 0, so converting adds one:
    /// DayOfWeek.Friday (5) becomes 6, pjFriday, and a plain cast would land one day early.
    /// </summary>
    [Guid("F0985230-923C-11CF-982C-00AA00322803")]
    [TypeIdentifier("a7107640-94df-1068-855e-00dd01075445", "Microsoft.Office.Interop.MSProject.PjWeekday")]
    public enum PjWeekday
    {
        pjSunday = 1,
        pjMonday = 2,
        pjTuesday = 3,
        pjWednesday = 4,
        pjThursday = 5,
        pjFriday = 6,
        pjSaturday = 7
    }

    [ComImport]
    [Guid("6711F81E-AA55-47EE-AA9F-31B00E709CB6")]
    [DefaultMember("Name")]
    [TypeIdentifier]
    public interface Profile
    {
        /// <summary>
        /// DispId 0 marks Name as the default property, matching DefaultMember, so a late-bound
        /// read of the object itself returns its name.
        /// </summary>
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Type and ConnectionState have getters only, so the profile kind and online state can be
        /// read but not changed through this interface.
        /// </summary>
        [DispId(6)]
        PjProfileType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        PjProfileConnectionState ConnectionState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
    }

    [ComImport]
    [Guid("08CD6DE7-87CD-42AB-BD28-6E2C0170A274")]
    [DefaultMember("Item")]
    [TypeIdentifier]
    public interface Profiles : IEnumerable
    {
        /// <summary>
        /// The profile comes back as a COM interface pointer wrapped in a runtime callable wrapper;
        /// repeated reads may yield separate wrapper calls into Project.
        /// </summary>
        [DispId(2)]
        Profile ActiveProfile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            get;
        }
    }

    [ComImport]
    [Guid("000C0C41-0000-0000-C000-000000000046")]
    [DefaultMember("UniqueID")]
    [TypeIdentifier]
    public interface Resource
    {
        /// <summary>
        /// DispId 0 is on UniqueID, not on ID, so UniqueID is the default value of a Resource; code
        /// must not use the two interchangeably.
        /// </summary>
        [DispId(0x0C400000)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0C400000)]
            get;
        }

        [DispId(0x0C400001)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0C400001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0C400001)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0)]
        int UniqueID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// The value arrives as a VARIANT unpacked into object, so its runtime type must be tested
        /// before casting.
        /// </summary>
        [DispId(0x0C4002B3)]
        object Enterprise
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0C4002B3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// The Project argument is marshalled as IDispatch, so it should be a COM project object
        /// from Project itself; the bool result is converted from the COM return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x0C4002B9)]
        bool EnterpriseTeamMember([In][MarshalAs(UnmanagedType.IDispatch)] object Project);
    }

    [ComImport]
    [Guid("000C0C42-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface Resources : IEnumerable
    {
        /// <summary>
        /// Count is read-only and reflects the collection at the moment of the call.
        /// </summary>
        [DispId(0xFFF5)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0xFFF5)]
            get;
        }

        /// <summary>
        /// Index travels as a VARIANT, so an int or a string is boxed and passed unchanged; Project
        /// decides how it is interpreted.
        /// </summary>
        [DispId(0)]
        Resource this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard enumerator member; the custom marshaler wraps the returned COM
        /// enumerator as an IEnumerator, which lets foreach walk the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// InterfaceIsIDispatch sends every call through IDispatch by DispId, so only each member's
    /// DispId matters, not its position in the declaration.
    /// </summary>
    [ComImport]
    [Guid("00020B18-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Selection
    {
        /// <summary>
        /// The selected tasks come back as a Tasks collection, so they can be counted, indexed and
        /// enumerated like any other task collection.
        /// </summary>
        [DispId(1)]
        Tasks Tasks
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }
    }

    [ComImport]
    [Guid("54EFF41A-4603-4771-80EE-F313BF9FAEC2")]
    [DefaultMember("Name")]
    [TypeIdentifier]
    public interface Table
    {
        /// <summary>
        /// DispId 0 makes Name the table's default member, matching DefaultMember; its setter
        /// passes the new name as a BSTR.
        /// </summary>
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            set;
        }

        /// <summary>
        /// ShowInMenu is read and written as a COM boolean converted to bool.
        /// </summary>
        [DispId(3)]
        bool ShowInMenu
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(3)]
            set;
        }
    }
    
        /// <summary>
        /// Task exposes a subset of Project's task members; other task fields can be read and
        /// written as text through GetField and SetField.
        /// </summary>
        [ComImport]
        [Guid("000C0C3F-0000-0000-C000-000000000046")]
        [DefaultMember("UniqueID")]
        [TypeIdentifier]
        public interface Task
        {
            /// <summary>
            /// Work is a VARIANT both ways, so the caller must check the runtime type of what it
            /// reads and choose the type of what it assigns.
            /// </summary>
            [DispId(0x0B400000)]
            object Work
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400000)]
                [return: MarshalAs(UnmanagedType.Struct)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400000)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Struct)]
                set;
            }

            [DispId(0x0B40000E)]
            string Name
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B40000E)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B40000E)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }

            [DispId(0x0B400017)]
            int ID
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400017)]
                get;
            }

            /// <summary>
            /// Typed dynamic, so member access and conversions on the value bind at run time, and a
            /// wrong assumption about its type fails only when that line executes.
            /// </summary>
            [DispId(0x0B400018)]
            dynamic Milestone
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400018)]
                [return: MarshalAs(UnmanagedType.Struct)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400018)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Struct)]
                set;
            }

            /// <summary>
            /// Start and Finish are VARIANTs: the marshaler packs a DateTime as a VARIANT date and
            /// a string as a BSTR, and reads may come back as either, so test before casting.
            /// </summary>
            [DispId(0x0B400023)]
            object Start
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400023)]
                [return: MarshalAs(UnmanagedType.Struct)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400023)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Struct)]
                set;
            }

            [DispId(0x0B400024)]
            object Finish
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400024)]
                [return: MarshalAs(UnmanagedType.Struct)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400024)]
                [param: In]
                [param: MarshalAs(UnmanagedType.Struct)]
                set;
            }

            /// <summary>
            /// OutlineLevel is a 16-bit short, so values outside -32768 to 32767 cannot be
            /// expressed through this property.
            /// </summary>
            [DispId(0x0B400055)]
            short OutlineLevel
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400055)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400055)]
                [param: In]
                set;
            }

            /// <summary>
            /// UniqueID carries DispId 0 and is the default member, while ID is a separate
            /// read-only number; the two must not be mixed when matching tasks.
            /// </summary>
            [DispId(0)]
            int UniqueID
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0)]
                get;
            }

            /// <summary>
            /// Summary is read-only and dynamic, so converting it to bool happens at run time.
            /// </summary>
            [DispId(0x0B40005C)]
            dynamic Summary
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B40005C)]
                [return: MarshalAs(UnmanagedType.Struct)]
                get;
            }

            /// <summary>
            /// The predecessor list is read and written as one string, so changing a single link
            /// means reading the text, editing it and assigning the whole string back.
            /// </summary>
            [DispId(0x0B40005F)]
            string UniqueIDPredecessors
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B40005F)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B40005F)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }

            /// <summary>
            /// Type is the task's fixed type from PjTaskFixedType, readable and writable as its
            /// integer value.
            /// </summary>
            [DispId(0x0B400080)]
            PjTaskFixedType Type
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400080)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400080)]
                [param: In]
                set;
            }

            [DispId(0x0B4000CE)]
            Assignments Assignments
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B4000CE)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            }

            /// <summary>
            /// GetField returns every field as text, so numbers and dates need parsing; SetField
            /// takes text back, so a round trip reads and writes with the same FieldID.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0B4000E5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            string GetField([In] PjField FieldID);
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0B4000E6)]
            void SetField([In] PjField FieldID, [In][MarshalAs(UnmanagedType.BStr)] string Value);

            /// <summary>
            /// Resources and Assignments come back as COM collection wrappers bound to this task.
            /// </summary>
            [DispId(0x0B4000EF)]
            Resources Resources
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B4000EF)]
                [return: MarshalAs(UnmanagedType.Interface)]
                get;
            }

            /// <summary>
            /// Index is read-only and sits on its own DispId, separate from both ID and UniqueID.
            /// </summary>
            [DispId(0x0B400168)]
            int Index
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400168)]
                get;
            }

            /// <summary>
            /// ResourceNames reads and writes the task's resource assignment as a single string.
            /// </summary>
            [DispId(0x0B40018A)]
            string ResourceNames
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B40018A)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B40018A)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set;
            }

            /// <summary>
            /// The GUID comes back as a string, not a System.Guid, so comparisons need parsing or
            /// consistent formatting.
            /// </summary>
            [DispId(0x0B400477)]
            string Guid
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B400477)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get;
            }

            /// <summary>
            /// ScheduledStart and ScheduledFinish are read-only, unlike Start and Finish, so
            /// schedule changes must go through the settable properties.
            /// </summary>
            [DispId(0x0B40053A)]
            dynamic ScheduledStart
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B40053A)]
                [return: MarshalAs(UnmanagedType.Struct)]
                get;
            }

            [DispId(0x0B40053B)]
            dynamic ScheduledFinish
            {
                [MethodImpl(MethodImplOptions.InternalCall)]
                [DispId(0x0B40053B)]
                [return: MarshalAs(UnmanagedType.Struct)]
                get;
            }
        }

    [ComImport]
    [Guid("000C0C40-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface Tasks : IEnumerable
    {
        [DispId(0xFFF5)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0xFFF5)]
            get;
        }

        /// <summary>
        /// Both parameters are optional VARIANTs; an omitted argument is passed as Type.Missing,
        /// which reaches Project as a missing argument so Project applies its own default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xFFF6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Task Add([In][Optional][MarshalAs(UnmanagedType.Struct)] object Name, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Before);

        /// <summary>
        /// As with Resources, Index is boxed into a VARIANT, so an int or a string goes through
        /// unchanged for Project to interpret.
        /// </summary>
        [DispId(0)]
        Task this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 plus the custom marshaler turns Project's COM enumerator into an IEnumerator,
        /// so foreach over Tasks works without manual indexing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
