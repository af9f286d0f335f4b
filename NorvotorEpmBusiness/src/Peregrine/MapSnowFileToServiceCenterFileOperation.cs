/*
 * Turns rows of a delimited change file, read through a TextFieldParser, into rootPeregrineobject
 * records. The constructor loads users, existing SNOW objects and OBS rows once, and the mapping
 * later reads them from memory. Execute first reads the header to fix the column indexes, then
 * buffers every data row before mapping any of them, because GetRelation looks across all rows and
 * across existing objects the file does not mention. Each row yields one SNOW object, plus a copy
 * under its original number when that column is filled. GetDistinctObjects then keeps only the
 * last object for each number and type pair. The lists are never cleared, so a second Execute call
 * on the same instance also sees the rows of the first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DC_SmObjects;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Data.ID2;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Entities.Peregrine;
using Norvotor.Epm.Entities.Snow;
using Microsoft.VisualBasic.FileIO;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class MapSnowFileToServiceCenterFileOperation : Operation
    {
        /// <summary>
        /// SNOW-type rows already stored, loaded at construction; Execute uses them to find the
        /// objects that no file row updates.
        /// </summary>
        private readonly ObjectsDataTable _existingObjects;
        private readonly Norvotor.Epm.Context.Context _context;
        /// <summary>
        /// OBS rows, matched by OBSName to look up team descriptions.
        /// </summary>
        private readonly ObsDataTable _obs;
        /// <summary>
        /// User rows, matched by UserID to resolve names and personnel numbers for execution users.
        /// </summary>
        private readonly UsersDataTable _id2Users;
        /// <summary>
        /// Mapped objects in the order they were produced; the same number can occur several times
        /// until GetDistinctObjects reduces it.
        /// </summary>
        private readonly List<rootPeregrineobject> _smObjects;
        /// <summary>
        /// Raw field arrays of every data row, header excluded, all filled before mapping starts.
        /// </summary>
        private readonly List<string[]> _snowObjectsFile;
        /// <summary>
        /// Assigned in Execute before any row is mapped; GetRelation reads it, so it must be set
        /// before AddChangeToSmObjects runs.
        /// </summary>
        private List<ObjectsRow> _existingObjectsNotUpdated;

        /// <summary>
        /// Serves both as the filter for loading existing objects and as the type of the primary
        /// object built from each row.
        /// </summary>
        private const string ObjectTypeSnow = "SNOW";

        /// <summary>
        /// Each table adapter is disposed as soon as its table is filled; the tables themselves
        /// stay in memory for the life of the operation.
        /// </summary>
        public MapSnowFileToServiceCenterFileOperation(Norvotor.Epm.Context.Context context)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
            _smObjects = new List<rootPeregrineobject>();
            _snowObjectsFile = new List<string[]>();
            using (var usersTa = new UsersTableAdapter(InstanceUrl, EpmConfigPath))
            {
                _id2Users = usersTa.GetUsers();
            }
            using (var peregrineTa = new ObjectsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                _existingObjects = peregrineTa.GetAllObjectsByObjectType(ObjectTypeSnow);
            }
            using (var obsTa = new ObsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                _obs = obsTa.GetObs();
            }
        }

        public IEnumerable<rootPeregrineobject> Execute(TextFieldParser parser)
        {
            // Input with no records, not even a header, is logged and rejected before any parsing.
            if (parser.EndOfData)
            {
                _context.Logger.Write(ELoggingLevel.Error, "Input file is empty");
                throw new Exception("Input file is empty");
            }
            try
            {
                // The first record is the header; Columns.MapColumnIndexes sets the indexes that
                // every later change[Columns.X] lookup relies on, so a failure here stops the run.
                Columns.MapColumnIndexes(parser.ReadFields());
            }
            catch (Exception ex)
            {
                _context.Logger.Write(ELoggingLevel.Error, "Error when parsing columns: {0}", ex.Message);
                throw;
            }
            // Counting starts at 2 because the header took the first record; the value only
            // appears in error messages.
            int lineNumber = 2;
            while (!parser.EndOfData)
            {
                try
                {
                    _snowObjectsFile.Add(parser.ReadFields());
                }
                catch (Exception ex)
                {
                    _context.Logger.Write(ELoggingLevel.Critical, "Error parsing snow change on line [{0}]: {1}", lineNumber, ex.Message);
                    throw;
                }
                lineNumber++;
            }

            // Existing objects whose number matches no EcarNumber in the file (an ordinal,
            // case-sensitive Equals). Their ParentNumber still counts when GetRelation decides
            // whether a change has children.
            _existingObjectsNotUpdated = _existingObjects.Where(o => !_snowObjectsFile.Any(s => s[Columns.EcarNumber].Equals(o.PeregrineObjectsNumber))).ToList();

            for (int i = 0; i < _snowObjectsFile.Count; i++)
            {
                try
                {
                    AddChangeToSmObjects(_snowObjectsFile[i]);
                }
                catch (Exception ex)
                {
                    _context.Logger.Write(ELoggingLevel.Critical, "Error mapping snow change on line [{0}]: {1}", i + 2, ex.Message);
                    throw;
                }
            }

            // GetDistinctObjects is an iterator, so deduplication runs only when the caller
            // enumerates the result, and again on each enumeration.
            IEnumerable<rootPeregrineobject> distinctObjects = GetDistinctObjects();

            return distinctObjects; 
        }

        private IEnumerable<rootPeregrineobject> GetDistinctObjects()
        {
            // Distinct on the anonymous type compares number and type by value. Last then returns
            // the most recently added match, so a later row overrides an earlier one: two rows for
            // the same number yield only the object built from the second.
            var distinctObjectsNumberType = _smObjects.Select(o => new { o.peregrineobjectnumber, o.peregrineobjecttype }).Distinct();
            foreach (var distinctNumberAndType in distinctObjectsNumberType)
            {
                yield return _smObjects.Last(o => o.peregrineobjectnumber.Equals(distinctNumberAndType.peregrineobjectnumber, StringComparison.OrdinalIgnoreCase)
                                                  && o.peregrineobjecttype.Equals(distinctNumberAndType.peregrineobjecttype, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Called here only for migrated rows. The result is ECARBE when ChangeFor is exactly "BE"
        /// (case-sensitive) and ECARCE otherwise.
        /// </summary>
        private string GetObjectType(string[] change)
        {
            if (!string.IsNullOrEmpty(change[Columns.OriginalEcarNumber]))
            {
                return change[Columns.ChangeFor] == "BE" ? "ECARBE" : "ECARCE";
            }
            return ObjectTypeSnow;
        }

        /// <summary>
        /// Builds one object from a row in a fixed order: defaults, then direct column fields, then
        /// the derived team and budget fields, then type and number, then the optional migrated
        /// copy.
        /// </summary>
        private void AddChangeToSmObjects(string[] change)
        {
            // Create new peregrine object

            rootPeregrineobject smObject = NewPeregrineObject();

            // Fill in the properties

            smObject.actualworkload = GetActualWorkload(change);
            // The approved workload is read from the same EstimatedWorkload column as the
            // estimated workload.
            smObject.approvedworkload = GetEstimatedWorkload(change);
            smObject.completioncode = GetCompletionCode(change);
            smObject.coordinatorname = change[Columns.ChangeCoordinator];
            smObject.decidedon = SnowDateToSmDate(change[Columns.ApprovalDate]);
            smObject.description = change[Columns.ShortDescription];
            smObject.domain = GetClassification(change[Columns.ClassificationL1]);
            smObject.executionusers = GetExecutionUsers(change);
            smObject.estimatedworkload = GetEstimatedWorkload(change);
            smObject.implementationdate = SnowDateToSmDate(change[Columns.ApprovedImplementationDate]);
            smObject.parentnumber = change[Columns.Parent];
            smObject.priority = change[Columns.Urgency];
            smObject.relationtype = GetRelation(change[Columns.EcarNumber], change[Columns.Parent]);
            smObject.releaseidsubscription = change[Columns.ReleaseId];
            // Both requestdate and requiredbydate come from the RequestedBy column.
            smObject.requestdate = SnowDateToSmDate(change[Columns.RequestedBy]);
            smObject.requiredbydate = SnowDateToSmDate(change[Columns.RequestedBy]);
            smObject.status = change[Columns.PhaseState];
            smObject.subsystem = GetClassification(change[Columns.ClassificationL3]);
            smObject.system = GetClassification(change[Columns.ClassificationL2]);
            smObject.timestampclose = SnowDateToSmDate(change[Columns.ClosedAt]);
            smObject.timestamplastupdate = SnowDateToSmDate(change[Columns.UpdatedOn]);
            // uoc gets the same ReleaseId value as releaseidsubscription.
            smObject.uoc = change[Columns.ReleaseId];

            // These helpers overwrite the empty defaults only when their source columns hold
            // usable values; otherwise the fields stay empty.
            FillInBudgetCode(smObject, change);
            FillInExecutionTeamAndWorkEntity(smObject, change);
            FillInCoordinationTeamAndWorkEntity(smObject, change);
            FillInSteeringCommitteeDescription(smObject, change);

            smObject.peregrineobjecttype = ObjectTypeSnow;
            smObject.peregrineobjectnumber = change[Columns.EcarNumber];
            // exportnumber is always the row's EcarNumber; the migrated copy inherits it unchanged
            // through CopyObject.
            smObject.exportnumber = change[Columns.EcarNumber];

            _smObjects.Add(smObject);

            // A migrated row adds a second object that is identical apart from its type and
            // number. Its relationtype is still the one computed for the EcarNumber.
            if (IsMigratedChange(change))
            {
                rootPeregrineobject exportChange = CopyObject(smObject);
                exportChange.peregrineobjecttype = GetObjectType(change);
                exportChange.peregrineobjectnumber = change[Columns.OriginalEcarNumber];
                _smObjects.Add(exportChange);
            }
        }

        private bool IsMigratedChange(string[] change)
        {
            return !string.IsNullOrEmpty(change[Columns.OriginalEcarNumber]);
        }

        private decimal GetActualWorkload(string[] change)
        {
            return ParseDecimal(change[Columns.ActualWorkload]);
        }

        private decimal GetEstimatedWorkload(string[] change)
        {
            return ParseDecimal(change[Columns.EstimatedWorkload]);
        }

        /// <summary>
        /// The phase is lower-cased first, so "Closed" gives 2 and "closed-cancelled" gives 5. Any
        /// other phase, including an empty one, gives 1.
        /// </summary>
        private int GetCompletionCode(string[] change)
        {
            switch (change[Columns.PhaseState].ToLower())
            {
                case "closed":
                    return 2;
                case "closed-cancelled":
                    return 5;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Parsing uses the current culture. A parsed value keeps only its date part, written as
        /// year-month-day. Empty or unparseable text gives an empty string rather than an error.
        /// </summary>
        private string SnowDateToSmDate(string dateString)
        {
            DateTime date;
            return DateTime.TryParse(dateString, out date) ? date.ToString("yyyy-MM-dd") : string.Empty;
        }

        /// <summary>
        /// Keeps the text before the first dash, trimmed: "Apps - Finance" gives "Apps". Text
        /// without a dash is returned as is.
        /// </summary>
        private string GetClassification(string classification)
        {
            if (classification.Length == 0 || String.IsNullOrEmpty(classification)) return string.Empty;
            if (!classification.Contains("-")) return classification;
            return classification.Split('-')[0].Trim();
        }

        /// <summary>
        /// Columns.Assignees holds several column indexes; blank cells are skipped, and the
        /// remaining users keep the order of those indexes.
        /// </summary>
        private ArrayOfExecutionuserExecutionuser[] GetExecutionUsers(string[] change)
        {
            var users = new List<ArrayOfExecutionuserExecutionuser>();
            foreach (int i in Columns.Assignees)
            {
                if (string.IsNullOrEmpty(change[i])) continue;
                ArrayOfExecutionuserExecutionuser user = SnowUserToSmUser(change[i]);
                if (user != null) users.Add(user);
            }

            return users.ToArray();
        }

        private ArrayOfExecutionuserExecutionuser SnowUserToSmUser(string user)
        {
            string userId = user.Trim();
            // The ID is trimmed and matched ignoring case, and the first matching row wins. An
            // unknown ID still produces a user, with "???" as its name and "????????" as its
            // personnel number.
            string userName = _id2Users.Where(u => u.UserID.Equals(userId, StringComparison.OrdinalIgnoreCase)).Select(u => u.Name).DefaultIfEmpty("???")
                .FirstOrDefault();
            string personnelNumber = _id2Users.Where(u => u.UserID.Equals(userId, StringComparison.OrdinalIgnoreCase)).Select(u => u.PersonnelNumber).DefaultIfEmpty("????????")
                .FirstOrDefault();
            return new ArrayOfExecutionuserExecutionuser { executionpersonnelnumber = personnelNumber, executionuserid = userId, executionusername = userName };
        }

        private string GetRelation(string ecarNumber, string parentNumber)
        {
            bool hasParent = !string.IsNullOrEmpty(parentNumber);
            // A change has children if any file row names it as Parent, or if any existing object
            // outside the file has it as ParentNumber; both comparisons are case-sensitive.
            // Example: if B's parent is A and A's parent is P, then A gets "Parent - Child" and B
            // gets "Child".
            bool hasChildren = _snowObjectsFile.Any(o => o[Columns.Parent].Equals(ecarNumber)) || _existingObjectsNotUpdated.Any(o => o.ParentNumber.Equals(ecarNumber));

            if (hasChildren && hasParent) return "Parent - Child";
            if (hasChildren) return "Parent";
            if (hasParent) return "Child";
            return string.Empty;
        }

        /// <summary>
        /// A dotted code "S.T.A" fills strategic S, tactical T and activity A. With fewer parts the
        /// later fields keep their empty defaults, and parts after the third are ignored.
        /// </summary>
        private void FillInBudgetCode(rootPeregrineobject smObject, string[] change)
        {
            if (string.IsNullOrEmpty(change[Columns.RegistrationCode])) return;
            string[] split = change[Columns.RegistrationCode].Split('.');
            if (split.Length >= 1) smObject.strategicfileid = split[0];
            if (split.Length >= 2) smObject.tacticalfileid = split[1];
            if (split.Length >= 3) smObject.activitycode = split[2];
        }

        /// <summary>
        /// The team and work entity come from the "OBS/entity" column, but the description is
        /// copied from the WorkentityName column as is.
        /// </summary>
        private void FillInExecutionTeamAndWorkEntity(rootPeregrineobject smObject, string[] change)
        {
            string obs;
            string workEntity;
            GetObsAndWorkEntityFromUNumber(change[Columns.WorkentityUNumber], out obs, out workEntity);
            smObject.executionteam = obs;
            smObject.executionworkentity = workEntity;
            smObject.executionworkentitydescription = change[Columns.WorkentityName];
        }

        /// <summary>
        /// Unlike the execution side, the description here is looked up in the OBS table from the
        /// team part.
        /// </summary>
        private void FillInCoordinationTeamAndWorkEntity(rootPeregrineobject smObject, string[] change)
        {
            string obs;
            string workEntity;
            GetObsAndWorkEntityFromUNumber(change[Columns.WechUNumber], out obs, out workEntity);
            smObject.coordinationteam = obs;
            smObject.coordinationworkentity = workEntity;
            smObject.coordinationworkentitydescription = GetObsDescription(obs);
        }

        /// <summary>
        /// Only the OBS part of the steering committee value is used; the work entity part is
        /// discarded.
        /// </summary>
        private void FillInSteeringCommitteeDescription(rootPeregrineobject smObject, string[] change)
        {
            string obs;
            string workEntitity;
            GetObsAndWorkEntityFromUNumber(change[Columns.StreeringComittee], out obs, out workEntitity);

            smObject.steeringcommitteedescription = GetObsDescription(obs);
        }

        /// <summary>
        /// Returns the Description of the OBS row named obs, ignoring case, or the obs text itself
        /// when no row matches. SingleOrDefault throws if two rows share that name.
        /// </summary>
        private string GetObsDescription(string obs)
        {
            return _obs
                .Where(o => o.OBSName.Equals(obs, StringComparison.OrdinalIgnoreCase))
                .Select(o => o.Description)
                .DefaultIfEmpty(obs)
                .SingleOrDefault();
        }

        /// <summary>
        /// Example: "TEAM/WE1" gives obs "TEAM" and work entity "WE1". A value that is empty, has
        /// no slash or has more than one slash leaves both outputs empty.
        /// </summary>
        private static void GetObsAndWorkEntityFromUNumber(string uNumber, out string obs, out string workEnitity)
        {
            obs = workEnitity = string.Empty;
            if (string.IsNullOrEmpty(uNumber) || !uNumber.Contains("/")) return;
            string[] split = uNumber.Split('/');
            if (split.Length != 2) return;
            obs = split[0];
            workEnitity = split[1];
        }

        /// <summary>
        /// Parses with the nl-BE culture, where the comma is the decimal separator, so "7,5" gives
        /// 7.5. Text that fails to parse counts as zero. The culture object is created anew on
        /// every call.
        /// </summary>
        private static decimal ParseDecimal(string str)
        {
            decimal d;
            var provider = CultureInfo.CreateSpecificCulture("nl-BE");
            return decimal.TryParse(str, NumberStyles.Number, provider, out d) ? d : decimal.Zero;
        }

        /// <summary>
        /// Starts every mapped object with empty strings and zero workloads, so fields that the
        /// mapping leaves unset are never null.
        /// </summary>
        private static rootPeregrineobject NewPeregrineObject()
        {
            var peregrineObject = new rootPeregrineobject
            {
                peregrineobjecttype = string.Empty,
                peregrineobjectnumber = string.Empty,
                description = string.Empty,
                status = string.Empty,
                requestdate = string.Empty,
                coordinationteam = string.Empty,
                coordinationworkentity = string.Empty,
                coordinationworkentitydescription = string.Empty,
                coordinatorname = string.Empty,
                relationtype = string.Empty,
                priority = string.Empty,
                strategicfileid = string.Empty,
                tacticalfileid = string.Empty,
                activitycode = string.Empty,
                domain = string.Empty,
                system = string.Empty,
                subsystem = string.Empty,
                estimatedworkload = decimal.Zero,
                approvedworkload = decimal.Zero,
                actualworkload = decimal.Zero,
                steeringcommitteedescription = string.Empty,
                decidedon = string.Empty,
                executionteam = string.Empty,
                executionworkentity = string.Empty,
                executionworkentitydescription = string.Empty,
                implementationdate = string.Empty,
                parentnumber = string.Empty,
                timestamplastupdate = string.Empty,
                timestampclose = string.Empty,
                releaseidsubscription = string.Empty,
                uoc = string.Empty,
                requiredbydate = string.Empty,
            };
            return peregrineObject;
        }

        /// <summary>
        /// Copies field by field rather than cloning, so a property missing from this list would be
        /// left at its default in the migrated copy. The executionusers array reference is shared
        /// with the original.
        /// </summary>
        private static rootPeregrineobject CopyObject(rootPeregrineobject origObject)
        {
            var peregrineObject = new rootPeregrineobject
            {
                exportnumber = origObject.exportnumber,
                peregrineobjecttype = origObject.peregrineobjecttype,
                peregrineobjectnumber = origObject.peregrineobjectnumber,
                description = origObject.description,
                status = origObject.status,
                requestdate = origObject.requestdate,
                coordinationteam = origObject.coordinationteam,
                coordinationworkentity = origObject.coordinationworkentity,
                coordinationworkentitydescription = origObject.coordinationworkentitydescription,
                coordinatorname = origObject.coordinatorname,
                relationtype = origObject.relationtype,
                priority = origObject.priority,
                strategicfileid = origObject.strategicfileid,
                tacticalfileid = origObject.tacticalfileid,
                activitycode = origObject.activitycode,
                domain = origObject.domain,
                system = origObject.system,
                subsystem = origObject.subsystem,
                estimatedworkload = origObject.estimatedworkload,
                approvedworkload = origObject.approvedworkload,
                actualworkload = origObject.actualworkload,
                steeringcommitteedescription = origObject.steeringcommitteedescription,
                decidedon = origObject.decidedon,
                executionteam = origObject.executionteam,
                executionworkentity = origObject.executionworkentity,
                executionworkentitydescription = origObject.executionworkentitydescription,
                implementationdate = origObject.implementationdate,
                parentnumber = origObject.parentnumber,
                timestamplastupdate = origObject.timestamplastupdate,
                timestampclose = origObject.timestampclose,
                releaseidsubscription = origObject.releaseidsubscription,
                uoc = origObject.uoc,
                requiredbydate = origObject.requiredbydate,
                completioncode = origObject.completioncode,
                executionusers = origObject.executionusers,
            };
            return peregrineObject;
        }
    }
}
