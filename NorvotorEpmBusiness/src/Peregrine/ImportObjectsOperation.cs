/*
 * Reconciles a list of incoming Peregrine objects with the stored objects table. Execute loads
 * every stored row, drops incoming objects that fail validation with a logged warning, and pairs
 * stored and incoming objects by number plus type, ignoring case. A matched row is overwritten
 * only when some field differs, and each unmatched incoming object becomes a new row. The update
 * and insert sequences are lazy, so matching, copying and logging all happen while
 * SaveObjectsInChunks enumerates them. Only rows whose state is not Unchanged are written, in
 * batches of 600. Dates are clamped to one fixed range both when they are stored and when they are
 * compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;
using DC_SmObjects;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class ImportObjectsOperation : Operation
    {
        /// <summary>
        /// Supplies the instance URL, the config path and the logger used for every Information and
        /// Warning message.
        /// </summary>
        private readonly Context.Context _context;
        /// <summary>
        /// Any parsed date earlier than this is stored and compared as this value, in both
        /// AssignDate and DatesAreEqual.
        /// </summary>
        private readonly DateTime _minDate = new DateTime(1984,1,2);
        /// <summary>
        /// Any parsed date later than this is stored and compared as this value.
        /// </summary>
        private readonly DateTime _maxDate = new DateTime(2049,12,26);

        public ImportObjectsOperation(Context.Context context)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        public void Execute(List<rootPeregrineobject> smObjects)
        {
            // Materialised into a list so the update pass and the insert pass can both enumerate
            // the stored rows.
            var dbObjects = new GetAllObjectsOperation(InstanceUrl, EpmConfigPath)
                .Execute(null)
                .ToList();

            // ToList runs validation once; without it, every SingleOrDefault scan would re-run the
            // iterator and log the same warnings again.
            var validatedObjects = ValidateObjects(smObjects).ToList();

            // Neither call does any work yet. Concat on the next line enumerates the update pass
            // fully before the insert pass begins.
            var updatedObjects = UpdateAndMarkAsInvalid(dbObjects, validatedObjects);
            var newObjects = AddNewObjects(dbObjects, validatedObjects);
            SaveObjectsInChunks(updatedObjects.Concat(newObjects));
        }

        /// <summary>
        /// Each stored row is paired with the single validated object that has the same number and
        /// type, ignoring case. Rows with no match are skipped and never yielded, so they are not
        /// saved. Matched rows are yielded whether they changed or not, and SaveObjectsInChunks
        /// later filters out the unchanged ones by row state.
        /// </summary>
        private IEnumerable<ObjectsRow> UpdateAndMarkAsInvalid(IEnumerable<ObjectsRow> dbObjects, IEnumerable<rootPeregrineobject> inputObjects)
        {
            foreach (var dbObject in dbObjects)
            {
                // SingleOrDefault throws InvalidOperationException if two incoming objects share a
                // number and type.
                var smObject = inputObjects.SingleOrDefault(i =>
                    i.peregrineobjectnumber.Equals(dbObject.PeregrineObjectsNumber, StringComparison.OrdinalIgnoreCase)
                 && i.peregrineobjecttype.Equals(dbObject.PeregrineObjectsObjectType, StringComparison.OrdinalIgnoreCase));
                
                if(smObject == null)
                {
                    continue;
                }

                // Rows that are already equal are left untouched, so they stay Unchanged and are
                // not written.
                if(!ObjectsAreEqual(smObject, dbObject))
                {
                    CopyObject(dbObject, smObject);
                    _context.Logger.Write(ELoggingLevel.Information, "{0} - {1} Updated.", smObject.peregrineobjecttype, smObject.peregrineobjectnumber);    
                }

                yield return dbObject;
            }
        }

        /// <summary>
        /// Yields a new Added row for each validated object that has no stored row with the same
        /// number and type, ignoring case.
        /// </summary>
        private IEnumerable<ObjectsRow> AddNewObjects(IEnumerable<ObjectsRow> existingObjects, IEnumerable<rootPeregrineobject> smObjects)
        {
            foreach (var smObject in smObjects)
            {
                var matchingRow = existingObjects.SingleOrDefault(e => e.PeregrineObjectsNumber.Equals(smObject.peregrineobjectnumber, StringComparison.OrdinalIgnoreCase)
                    && e.PeregrineObjectsObjectType.Equals(smObject.peregrineobjecttype, StringComparison.OrdinalIgnoreCase));

                if (matchingRow != null)
                {
                    continue;
                }

                // Each row gets its own table because NewObjectsRow needs one. AddObjectsRow gives
                // the row the Added state, which ImportRow keeps when it copies the row into the
                // batch table.
                ObjectsDataTable dataTable = new ObjectsDataTable();
                ObjectsRow objectsRow = dataTable.NewObjectsRow();
                // Created is set only here, for new rows. CopyObject then sets Modified and
                // IsValid.
                objectsRow.Created = DateTime.Now;
                CopyObject(objectsRow, smObject);
                dataTable.AddObjectsRow(objectsRow);
                _context.Logger.Write(ELoggingLevel.Information, "{0} - {1} Inserted in Custom Table.", smObject.peregrineobjecttype, smObject.peregrineobjectnumber);
                yield return objectsRow;
            }
        }

        /// <summary>
        /// Enumerating the argument is what drives both lazy passes. For example, 1,450 changed
        /// rows are sent as updates of 600 and 600, and then the remaining 250 are sent after the
        /// loop. Update runs on the batch copies, not on the source rows.
        /// </summary>
        private void SaveObjectsInChunks(IEnumerable<ObjectsRow> existingObjects)
        {
            if (existingObjects == null) { return; }

            //Update CustomTable values
            using (var tableAdapter = new ObjectsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                var modifiedObjectRows = new ObjectsDataTable();
                // Added and Modified rows pass this filter; matched rows that were equal stay
                // Unchanged and are skipped.
                foreach (var objectsRow in existingObjects.Where(o => o.RowState != System.Data.DataRowState.Unchanged))
                {
                    modifiedObjectRows.ImportRow(objectsRow);
                    // A full batch is flushed, and a fresh table starts the next one.
                    if (modifiedObjectRows.Count == 600)
                    {
                        tableAdapter.Update(modifiedObjectRows);
                        modifiedObjectRows = new ObjectsDataTable();
                    }
                }
                if (modifiedObjectRows.Count > 0) { tableAdapter.Update(modifiedObjectRows); }
            }
        }

        /// <summary>
        /// Checks run in order, and the first failure logs one warning and drops the object: an
        /// empty type, an empty number, any date string that will not parse, or a negative
        /// estimated or approved workload. Rejecting bad dates here keeps the later DateTime.Parse
        /// calls on the same strings from throwing.
        /// </summary>
        private IEnumerable<rootPeregrineobject> ValidateObjects(IEnumerable<rootPeregrineobject> objects)
        {
            foreach(var o in objects)
            {
                if (string.IsNullOrEmpty(o.peregrineobjecttype))
                    _context.Logger.Write(ELoggingLevel.Warning, "Invalid value for SC Object: Object Type is empty. Insert/update record aborted.");
                else if (string.IsNullOrEmpty(o.peregrineobjectnumber))
                    _context.Logger.Write(ELoggingLevel.Warning, "Invalid value for SC Object: Object Number is empty. Insert/update record aborted.");
                else if (!ValidateDateParse(o.requestdate) || !ValidateDateParse(o.decidedon)
                    || !ValidateDateParse(o.requiredbydate) || !ValidateDateParse(o.implementationdate)
                    || !ValidateDateParse(o.timestamplastupdate)
                    || !ValidateDateParse(o.timestampclose))
                    _context.Logger.Write(ELoggingLevel.Warning, "Invalid date field(s) for {0} - {1}. Insert/update aborted.", o.peregrineobjecttype, o.peregrineobjectnumber);
                else if (o.estimatedworkload < 0 || o.approvedworkload < 0)
                    _context.Logger.Write(ELoggingLevel.Warning, "Invalid value field(s) for {0} - {1}. Insert/update aborted.", o.peregrineobjecttype, o.peregrineobjectnumber);
                else
                    yield return o;
            }
        }

        private static bool ValidateDateParse(string date)
        {
            // A null or empty date counts as valid; AssignDate stores it as DBNull.
            if (string.IsNullOrEmpty(date)) return true;

            try
            {
                DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Compares field by field, ordinally and case-sensitively, whereas rows were paired
        /// ignoring case. So "cr" against a stored "CR" still pairs, but counts as changed and is
        /// rewritten with the incoming casing. A row whose IsValid is false always counts as
        /// changed.
        /// </summary>
        private bool ObjectsAreEqual(rootPeregrineobject object1, ObjectsRow object2)
        {
            if (!object2.IsValid) return false;

            if (!object1.peregrineobjectnumber.Equals(object2.PeregrineObjectsNumber, StringComparison.Ordinal)
                || !object1.peregrineobjecttype.Equals(object2.PeregrineObjectsObjectType, StringComparison.Ordinal)
                || !object1.description.Equals(object2.Description, StringComparison.Ordinal)
                || !object1.status.Equals(object2.Status, StringComparison.Ordinal)
                || !DatesAreEqual("RequestDate", object2, object1.requestdate)
                || !object1.coordinationteam.Equals(object2.CoordinationTeam, StringComparison.Ordinal)
                || !object1.coordinationworkentity.Equals(object2.CoordinationWorkEntity, StringComparison.Ordinal)
                || !object1.coordinationworkentitydescription.Equals(object2.CoordinationWorkEntityDescription, StringComparison.Ordinal)
                || !object1.coordinatorname.Equals(object2.CoordinatorName, StringComparison.Ordinal)) return false;

            if (!object1.relationtype.Equals(object2.RelationType, StringComparison.Ordinal)
                || !object1.priority.Equals(object2.Priority, StringComparison.Ordinal)
                || !object1.strategicfileid.Equals(object2.StrategicFileID, StringComparison.Ordinal)
                || !object1.tacticalfileid.Equals(object2.TacticalFileID, StringComparison.Ordinal)
                || !object1.activitycode.Equals(object2.TacticalActivityCode, StringComparison.Ordinal)
                || !object1.domain.Equals(object2.Domain, StringComparison.Ordinal)
                || !object1.system.Equals(object2.System, StringComparison.Ordinal)
                || !object1.subsystem.Equals(object2.SubSystem, StringComparison.Ordinal)) return false;

            // ExecutionUserName is compared with the string GenerateUserString would build, so the
            // same users in the same order match.
            if (object1.estimatedworkload != object2.EstimatedWorkLoad
                || object1.approvedworkload != object2.Approvedworkload
                || object1.actualworkload != object2.Actualworkload
                || !object1.steeringcommitteedescription.Equals(object2.SteeringCommitteeDescription, StringComparison.Ordinal)
                || !DatesAreEqual("DecidedOn", object2, object1.decidedon)
                || !object1.executionteam.Equals(object2.ExecutionTeam, StringComparison.Ordinal)
                || !object1.executionworkentity.Equals(object2.ExectutionWorkEntity, StringComparison.Ordinal)
                || !object1.executionworkentitydescription.Equals(object2.ExecutionWorkEntityDescription, StringComparison.Ordinal)
                || !object2.ExecutionUserName.Equals(GenerateUserString(object1.executionusers))) return false;

            if (!DatesAreEqual("ImplementationDate", object2, object1.implementationdate)
                || !object1.parentnumber.Equals(object2.ParentNumber, StringComparison.Ordinal)
                || !DatesAreEqual("TimeStampLastUpdate", object2, object1.timestamplastupdate)
                || !DatesAreEqual("Timestampclose", object2, object1.timestampclose)
                || !object1.releaseidsubscription.Equals(object2.ReleaseIdSubscription, StringComparison.Ordinal)
                || !Equals(object1.uoc, object2.UOC)
                || !DatesAreEqual("RequiredByDate", object2, object1.requiredbydate)) return false;
            
            // Unequal when exactly one side is empty. For example, an incoming null against a
            // stored DBNull makes both sides empty, so the XOR is false and the next check also
            // skips.
            if(string.IsNullOrEmpty(object1.exportnumber) ^ object2.IsExportNumberNull()) return false;
            
            // Compares the values only when at least one side holds an export number.
            if((!string.IsNullOrEmpty(object1.exportnumber) || !object2.IsExportNumberNull()) && !object1.exportnumber.Equals(object2.ExportNumber)) return false;

            // Compared only when the incoming code has a value, which matches CopyObject keeping
            // the stored code when the incoming one is null.
            if(object1.completioncode.HasValue && (string.IsNullOrEmpty(object2.Completioncode) || !object1.completioncode.ToString().Equals(object2.Completioncode, StringComparison.Ordinal))) return false;

            return true;
        }

        /// <summary>
        /// Copies every incoming field onto the row. Modified always gets a new timestamp, so an
        /// Unchanged row becomes Modified and is picked up by SaveObjectsInChunks.
        /// </summary>
        private void CopyObject(ObjectsRow object1, rootPeregrineobject object2)
        {
            object1.ExportNumber = object2.exportnumber;
            object1.PeregrineObjectsObjectType = object2.peregrineobjecttype;
            object1.PeregrineObjectsNumber = object2.peregrineobjectnumber;
            object1.Description = object2.description;
            object1.Status = object2.status;
            this.AssignDate(object2.requestdate, "RequestDate", object1);
            object1.CoordinationTeam = object2.coordinationteam;
            object1.CoordinationWorkEntity = object2.coordinationworkentity;
            object1.CoordinationWorkEntityDescription = object2.coordinationworkentitydescription;
            object1.CoordinatorName = object2.coordinatorname;
            object1.RelationType = object2.relationtype;
            object1.Priority = object2.priority;
            object1.StrategicFileID = object2.strategicfileid;
            object1.TacticalFileID = object2.tacticalfileid;
            object1.TacticalActivityCode = object2.activitycode;
            object1.Domain = object2.domain;
            object1.System = object2.system;
            object1.SubSystem = object2.subsystem;
            object1.EstimatedWorkLoad = object2.estimatedworkload;
            object1.Approvedworkload = object2.approvedworkload;
            object1.Actualworkload = object2.actualworkload;
            object1.SteeringCommitteeDescription = object2.steeringcommitteedescription;
            this.AssignDate(object2.decidedon, "DecidedOn", object1);
            object1.ExecutionTeam = object2.executionteam;
            object1.ExectutionWorkEntity = object2.executionworkentity;
            object1.ExecutionWorkEntityDescription = object2.executionworkentitydescription;
            // Stored as "name (number)" entries joined by ", ". For example, a user named "ab "
            // with number 12 and a user with an empty name give "ab (12)".
            object1.ExecutionUserName = GenerateUserString(object2.executionusers);
            this.AssignDate(object2.implementationdate, "ImplementationDate", object1);
            object1.ParentNumber = object2.parentnumber;
            this.AssignDate(object2.timestamplastupdate, "TimeStampLastUpdate", object1);
            this.AssignDate(object2.timestampclose, "Timestampclose", object1);
            object1.ReleaseIdSubscription = object2.releaseidsubscription;
            object1.UOC = object2.uoc;
            this.AssignDate(object2.requiredbydate, "RequiredByDate", object1);
            // Personnel numbers are filtered on a non-empty username, so they line up with the
            // ExecutionUserName entries. User ids on the next line are filtered on their own
            // emptiness instead.
            object1.ExecutionPersonnelnumber = ConcatenateStrings(object2.executionusers.Where(u => !string.IsNullOrEmpty(u.executionusername)).Select(u => u.executionpersonnelnumber.ToString()));
            object1.ExecutionUserId = ConcatenateStrings(object2.executionusers.Where(u => !string.IsNullOrEmpty(u.executionuserid)).Select(u => u.executionuserid));
            // Without an incoming code, the row keeps its previous value; a new row has none.
            if (object2.completioncode.HasValue)
            {
                object1.Completioncode = object2.completioncode.Value.ToString();
            }
            
            object1.Modified = DateTime.Now;
            object1.IsValid = true;
        }

        /// <summary>
        /// Uses the column name indexer so one helper serves all six date columns. A date before
        /// _minDate is stored as _minDate, and an empty string is stored as DBNull.
        /// </summary>
        private void AssignDate(string date, string column, ObjectsRow objectsRow)
        {
            if (!string.IsNullOrEmpty(date))
            {
                var parsedDate = DateTime.Parse(date);
                if (parsedDate < _minDate) parsedDate = _minDate;
                if (parsedDate > _maxDate) parsedDate = _maxDate;
                objectsRow[column] = parsedDate;
            }
            else
            {
                objectsRow[column] = DBNull.Value;
            }
        }

        /// <summary>
        /// Both sides null or empty means equal, and only one side empty means different. Otherwise
        /// the string is clamped the same way as in AssignDate, so a source date that was clamped
        /// on storage compares equal to the stored value on the next run.
        /// </summary>
        private bool DatesAreEqual(string column, ObjectsRow objectsRow, string dateString)
        {
            if (objectsRow.IsNull(column) && string.IsNullOrEmpty(dateString)) return true;
            if (objectsRow.IsNull(column) != string.IsNullOrEmpty(dateString)) return false;
            var date = DateTime.Parse(dateString);
            if (date < _minDate) date = _minDate;
            if (date > _maxDate) date = _maxDate;
            return (DateTime)objectsRow[column] == date;
        }

        private static string GenerateUserString(IEnumerable<ArrayOfExecutionuserExecutionuser> users)
        {
            // Users with an empty name are left out, and names are trimmed before formatting.
            var userStrings = users
                .Where(u => !string.IsNullOrEmpty(u.executionusername))
                .Select(u => string.Format("{0} ({1})", u.executionusername.Trim(), u.executionpersonnelnumber));
            return ConcatenateStrings(userStrings);
        }

        /// <summary>
        /// Joins the strings with ", ". For example, {"a","b"} gives "a, b", and an empty sequence
        /// gives "".
        /// </summary>
        private static string ConcatenateStrings(IEnumerable<string> strings)
        {
            bool firstValue = true;
            var sb = new StringBuilder();
            foreach (var item in strings)
            {
                sb.AppendFormat("{0}{1}", firstValue ? "" : ", ", item);
                firstValue = false;
            }
            return sb.ToString();
        }
    }
}
