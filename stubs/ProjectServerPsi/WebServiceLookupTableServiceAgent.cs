// Stand-in for Norvotor.Epm.Services.WebServiceLookupTable.WebServiceLookupTableServiceAgent, the project's wrapper over Project
// Server's PSI LookupTable service: reads lookup tables (by filter or uid, with their value trees per language), check-out/check-in,
// and saves a changed value tree, on the in-memory Project Server (ProjectServerStore).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ProjectServerPsi;

namespace Norvotor.Epm.Services.WebServiceLookupTable
{
    public class WebServiceLookupTableServiceAgent
    {
        private readonly ProjectServerStore _store;

        public WebServiceLookupTableServiceAgent(string pwaUrl, string epmConfigPath) { _store = ProjectServerStore.For(pwaUrl); }

        private LookupTableMultiLangDataSet Master => _store.LookupTables;

        /// <summary>
        /// The autoCheckOut and language arguments are not read, so nothing gets checked out, which
        /// the PSI does when autoCheckOut is true. The result holds only LookupTables rows.
        /// </summary>
        public LookupTableDataSet ReadLookupTables(string xmlFilter, bool autoCheckOut, int language)
        {
            lock (_store)
            {
                var result = new LookupTableDataSet();
                ProjectServerStore.CopyInto(result.LookupTables, ProjectServerStore.Select(Master.LookupTables, xmlFilter));
                return result;
            }
        }

        /// <summary>
        /// Both ReadLookupTablesMultiLang overloads ignore autoCheckOut as well, so a table must be
        /// checked out with CheckOutLookupTables before UpdateLookupTablesMultiLang accepts it.
        /// </summary>
        public LookupTableMultiLangDataSet ReadLookupTablesMultiLang(string xmlFilter, bool autoCheckOut)
        {
            lock (_store) return Read(ProjectServerStore.Select(Master.LookupTables, xmlFilter).Select(r => (Guid)r["LT_UID"]).ToList());
        }

        public LookupTableMultiLangDataSet ReadLookupTablesMultiLang(Guid[] lookupTableUids, bool autoCheckOut)
        {
            lock (_store)
            {
                if (lookupTableUids.Any(uid => Master.LookupTables.FindByLT_UID(uid) == null)) throw ProjectServerStore.Error("LookupTableNotFound");
                return Read(lookupTableUids);
            }
        }

        private LookupTableMultiLangDataSet Read(ICollection<Guid> uids)
        {
            var result = new LookupTableMultiLangDataSet();
            ProjectServerStore.CopyInto(result.LookupTables, Master.LookupTables.Cast<LookupTableMultiLangDataSet.LookupTablesRow>().Where(r => uids.Contains(r.LT_UID)));
            ProjectServerStore.CopyInto(result.LookupTableStructures, Master.LookupTableStructures.Cast<LookupTableMultiLangDataSet.LookupTableStructuresRow>().Where(r => uids.Contains(r.LT_UID)));
            ProjectServerStore.CopyInto(result.LookupTableValues, Master.LookupTableValues.Cast<LookupTableMultiLangDataSet.LookupTableValuesRow>().Where(r => uids.Contains(r.LT_UID)));
            return result;
        }

        public void CheckOutLookupTables(Guid[] lookupTableUids)
        {
            lock (_store)
            {
                foreach (var uid in lookupTableUids)
                {
                    if (Master.LookupTables.FindByLT_UID(uid) == null) throw ProjectServerStore.Error("LookupTableNotFound");
                    if (_store.CheckedOutLookupTables.Contains(uid)) throw ProjectServerStore.Error("CICOAlreadyCheckedOutToYou");
                }
                foreach (var uid in lookupTableUids) _store.CheckedOutLookupTables.Add(uid);
            }
        }

        public void CheckInLookupTables(Guid[] lookupTableUids, bool force)
        {
            lock (_store)
            {
                if (!force && lookupTableUids.Any(uid => !_store.CheckedOutLookupTables.Contains(uid))) throw ProjectServerStore.Error("CICONotCheckedOut");
                foreach (var uid in lookupTableUids) _store.CheckedOutLookupTables.Remove(uid);
            }
        }

        /// <summary>Replaces the value trees of the (checked-out) lookup tables in the DataSet by its rows; every parent must be in the tree.</summary>
        public void UpdateLookupTablesMultiLang(LookupTableMultiLangDataSet lookupTableMultiLangDataSet, bool validateOnly, bool autoCheckIn)
        {
            lock (_store)
            {
                var ds = lookupTableMultiLangDataSet;
                var uids = ds.LookupTables.Cast<LookupTableMultiLangDataSet.LookupTablesRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r.LT_UID).ToList();
                if (uids.Any(uid => !_store.CheckedOutLookupTables.Contains(uid))) throw ProjectServerStore.Error("CICONotCheckedOut");
                var structures = ds.LookupTableStructures.Cast<LookupTableMultiLangDataSet.LookupTableStructuresRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
                var values = ds.LookupTableValues.Cast<LookupTableMultiLangDataSet.LookupTableValuesRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
                var structUids = new HashSet<Guid>(structures.Select(s => s.LT_STRUCT_UID));
                if (structures.Any(s => !s.IsLT_PARENT_STRUCT_UIDNull() && !structUids.Contains(s.LT_PARENT_STRUCT_UID)))
                    throw ProjectServerStore.Error("LookupTableValueParentNotFound");
                if (values.Any(v => !structUids.Contains(v.LT_STRUCT_UID))) throw ProjectServerStore.Error("LookupTableStructureNotFound");
                if (values.GroupBy(v => new { v.LT_UID, v.LCID, Full = v.IsLT_VALUE_FULLNull() ? "" : v.LT_VALUE_FULL.ToUpperInvariant() }).Any(g => g.Count() > 1))
                    throw ProjectServerStore.Error("LookupTableDuplicateValue");
                if (validateOnly) return;
                foreach (var row in Master.LookupTableValues.Cast<LookupTableMultiLangDataSet.LookupTableValuesRow>().Where(r => uids.Contains(r.LT_UID)).ToList()) Master.LookupTableValues.RemoveLookupTableValuesRow(row);
                foreach (var row in Master.LookupTableStructures.Cast<LookupTableMultiLangDataSet.LookupTableStructuresRow>().Where(r => uids.Contains(r.LT_UID)).ToList()) Master.LookupTableStructures.RemoveLookupTableStructuresRow(row);
                foreach (var row in structures) Master.LookupTableStructures.ImportRow(row);
                foreach (var row in values)
                {
                    Master.LookupTableValues.ImportRow(row);
                    var stored = Master.LookupTableValues.FindByLT_STRUCT_UIDLCID(row.LT_STRUCT_UID, row.LCID);
                    stored.LT_UID = structures.First(s => s.LT_STRUCT_UID == row.LT_STRUCT_UID).LT_UID;
                }
                Master.AcceptChanges();
                if (autoCheckIn) foreach (var uid in uids) _store.CheckedOutLookupTables.Remove(uid);
            }
        }
    }
}
