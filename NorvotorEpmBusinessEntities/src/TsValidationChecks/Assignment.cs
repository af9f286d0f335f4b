/*
 * Serializable timesheet line data: the assignment, its project and task IDs, its Project Server
 * line status, and its per-day actuals.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.Office.Project.Server.Library;

namespace Norvotor.Epm.BusinessEntities.TsValidationChecks
{
    [DataContract]
    public class Assignment
    {
        [DataMember]
        public Guid AssignmentId;

        [DataMember]
        public ActualWork[] Actuals;

        [DataMember]
        public TimesheetEnum.LineStatus Status;

        [DataMember]
        public Guid ProjectId;

        [DataMember]
        public Guid TaskId;
    }
}
