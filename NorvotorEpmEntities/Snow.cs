// Columns of the ServiceNow change export (CSV): the index of each column the mapping to Service Center objects reads,
// found by its header name in the first line of the file.
namespace Norvotor.Epm.Entities.Snow
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The indexes are static, so one header mapping serves every reader at once. Until
    /// MapColumnIndexes runs, each index is 0 and Assignees is null, and a later call with another
    /// file's header replaces them all.
    /// </summary>
    public static class Columns
    {
        /// <summary>
        /// Each index is the zero-based position of the column in the header array, so row fields
        /// split the same way are read as fields[Columns.EcarNumber].
        /// </summary>
        public static int EcarNumber { get; private set; }
        public static int OriginalEcarNumber { get; private set; }
        public static int ChangeFor { get; private set; }
        public static int Parent { get; private set; }
        public static int ShortDescription { get; private set; }
        public static int PhaseState { get; private set; }
        public static int Urgency { get; private set; }
        public static int RequestedBy { get; private set; }
        public static int ApprovalDate { get; private set; }
        public static int ApprovedImplementationDate { get; private set; }
        public static int ClosedAt { get; private set; }
        public static int UpdatedOn { get; private set; }
        public static int ReleaseId { get; private set; }
        public static int ChangeCoordinator { get; private set; }
        public static int ClassificationL1 { get; private set; }
        public static int ClassificationL2 { get; private set; }
        public static int ClassificationL3 { get; private set; }
        public static int EstimatedWorkload { get; private set; }
        public static int ActualWorkload { get; private set; }
        public static int RegistrationCode { get; private set; }
        public static int WorkentityUNumber { get; private set; }
        public static int WorkentityName { get; private set; }
        public static int WechUNumber { get; private set; }
        public static int StreeringComittee { get; private set; }
        /// <summary>The indexes of the assignee columns (assigned_to, assigned_to_2, ...).</summary>
        public static IEnumerable<int> Assignees { get; private set; }

        /// <summary>Reads the header line; throws when a column the mapping needs is missing.</summary>
        public static void MapColumnIndexes(string[] header)
        {
            if (header == null) throw new ArgumentNullException("header");
            // Names are compared after null cells become empty strings and each name is trimmed
            // and lower-cased invariantly, so a header cell " Number " matches "number".
            var names = new List<string>(Array.ConvertAll(header, h => (h ?? string.Empty).Trim().ToLowerInvariant()));
            Func<string, int> index = name =>
            {
                // IndexOf takes the first match, so when a header has two "number" columns the
                // leftmost one wins.
                int i = names.IndexOf(name);
                // The properties are set one by one, so when a column is missing, those assigned
                // before it already hold this header's indexes while the rest keep the earlier
                // ones.
                if (i < 0) throw new FormatException(string.Format("Column '{0}' not found in the header", name));
                return i;
            };
            EcarNumber = index("number");
            OriginalEcarNumber = index("u_original_ecar_number");
            ChangeFor = index("u_change_for");
            Parent = index("parent");
            ShortDescription = index("short_description");
            PhaseState = index("phase_state");
            Urgency = index("urgency");
            RequestedBy = index("requested_by_date");
            ApprovalDate = index("approval_date");
            ApprovedImplementationDate = index("u_approved_implementation_date");
            ClosedAt = index("closed_at");
            UpdatedOn = index("sys_updated_on");
            ReleaseId = index("u_release_id");
            ChangeCoordinator = index("u_change_coordinator");
            ClassificationL1 = index("u_classification_l1");
            ClassificationL2 = index("u_classification_l2");
            ClassificationL3 = index("u_classification_l3");
            EstimatedWorkload = index("u_estimated_workload");
            ActualWorkload = index("u_actual_workload");
            RegistrationCode = index("u_registration_code");
            WorkentityUNumber = index("u_workentity_unumber");
            WorkentityName = index("u_workentity_name");
            WechUNumber = index("u_wech_unumber");
            StreeringComittee = index("u_steering_committee");
            var assignees = new List<int>();
            // Any normalised name that begins with assigned_to counts, in header order. With
            // assigned_to at 5 and assigned_to_2 at 9, Assignees is {5, 9}; when there is no such
            // column the list is empty and no error is raised.
            for (int i = 0; i < names.Count; i++)
                if (names[i].StartsWith("assigned_to", StringComparison.Ordinal)) assignees.Add(i);
            // Assignees is replaced only after every required column has been found.
            Assignees = assignees;
        }
    }
}
