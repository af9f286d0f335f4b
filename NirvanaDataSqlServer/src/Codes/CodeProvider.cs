using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Nirvana.Common.Codes;
using Nirvana.Core.Codes;
using Nirvana.Core.Globalization;
using Nirvana.Core.Transactions;
using Nirvana.Data.Ado;
using Nirvana.Data.Ado.Codes;

namespace Nirvana.Data.SqlServer.Codes
{
    /// <summary>
    /// к <SPAN lang="en-NZ">Represents a base implementation of a code provider based upon <SPAN lang="en-US">SqlServer using ADO.</SPAN></SPAN>
    /// </summary>
    [Serializable]
    public class CodeProvider : CodeProviderBase
    {
        /// <summary>
        /// к <SPAN lang="en-NZ">Gets a collection of all available codes.</SPAN>
        /// </summary>
        /// <param name="session">The session to use when fetching the codes.  This session is expected to be <SPAN lang="es">opened.</SPAN></param>
        /// <returns>A collection of codes that represent all available codes at the time of invocation.</returns>
        public override ICollection<ICode> GetCodes(ISession session)
        {
            // Each call reads the whole code table, so the result is a snapshot at the time of the
            // call; the session is used only to load the translatable names.
            var codes = new List<ICode>();
            using (var adapter = new CodeSetTableAdapters.CodeTableAdapter())
            {
                CodeSet.CodeDataTable table = adapter.GetData();
                foreach (var codeData in table)
                {
                    //For now, always use our own Code object, since we are going to use our own CodeValue objects as well
                    //tightly coupling them and we know the CodeValue objects are our own.
                    codes.Add(new Code(codeData.CodeId, codeData.TypeName, GlobalizationManager.GetTranslatable(codeData.NameTrId, session), codeData.IsGenerated));
                }
            }
            return codes;
        }

        /// <summary>
        /// <SPAN lang="en-NZ">Saves a code at the data store.</SPAN>
        /// </summary>
        /// <param name="code">The code to save into the data store.</param>
        /// <param name="session">The session to use when saving the code.  This session is expected to be <SPAN lang="es">opened.</SPAN></param>
        public override void SaveCode(ICode code, ISession session)
        {
            //We only want our own code objects, and of course we own Codes and CodeValues so we know we get a hit here.
            var adoCode = code as Code;
            // An ICode that is not our Code is copied into one. Its version is then read from the
            // stored row so the optimistic update below compares against what is actually stored.
            if (adoCode == null)
            {
                adoCode = new Code(code.Id, code.TypeName, code.Name, code.IsGenerated);
                // The version becomes 0 when no row with this Id exists yet.
                FillAdoCodeVersion(adoCode);
            }

            // The translatable name and the code row are saved under one transaction, so both are
            // committed together or not at all.
            using (var transaction = session.CreateTransaction())
            {
                SaveAdoCode(adoCode, session);
                transaction.Commit();
            }
        }


        /// <summary>
        /// к <SPAN lang="en-NZ">A reference implementation for saving a code specific to SQL Server.</SPAN>
        /// </summary>
        /// <param name="code">The code to save.</param>
        /// <param name="session">The session to save the code with.</param>
        protected virtual void SaveAdoCode(Code code, ISession session)
        {
            // The name is saved through a clone. The clone's Id is what gets written to the row.
            ITranslatable nameClone = code.Name.Clone();
            GlobalizationManager.SaveTranslatable(nameClone, session);

            // Insert or update is decided by whether a stored row has this Id, not by any flag on
            // the code.
            if (!CodeExists(code))
                InsertCode(code, nameClone);
            else
                UpdateCode(code, nameClone);

            // The name is swapped to the saved clone only after the row write returns, so if the
            // write throws, code.Name still refers to the caller's original object.
            code.Name = nameClone;
        }

        private static void UpdateCode(Code code, ITranslatable translatableName)
        {
            using (CodeSetTableAdapters.CodeTableAdapter adapter = new CodeSetTableAdapters.CodeTableAdapter())
            {
                // Optimistic concurrency: the row must match both Id and the current Version, and
                // Version + 1 is written. For example, in-memory version 3 updates only a row
                // still at 3 and leaves it at 4.
                var result = adapter.UpdateByIdAndVersion(code.TypeName, translatableName.Id, code.Version + 1, code.IsGenerated, code.Id, code.Version);
                // Zero rows affected means the row was changed or removed since it was read.
                if (result == 0)
                    throw new DBConcurrencyException();
                // The in-memory version is raised only after the store accepted the update, so the
                // next save matches the stored version.
                code.Version += 1;
            }
        }

        private void FillAdoCodeVersion(Code code)
        {
            using (CodeSetTableAdapters.CodeTableAdapter adapter = new CodeSetTableAdapters.CodeTableAdapter())
            {
                CodeSet.CodeDataTable table = adapter.GetData();
                // When no row has this Id the version is 0, which is also what an insert will
                // store.
                code.Version = table.FindByCodeId(code.Id) != null ? table.FindByCodeId(code.Id).Version : 0;
            }
        }

        private bool CodeExists(ICode code)
        {
            using (CodeSetTableAdapters.CodeTableAdapter adapter = new CodeSetTableAdapters.CodeTableAdapter())
            {
                CodeSet.CodeDataTable table = adapter.GetData();
                // Existence is checked against a full read of the table.
                return !(table.FindByCodeId(code.Id) == null);
            }
        }

        private static void InsertCode(Code code, ITranslatable translatableName)
        {
            using (CodeSetTableAdapters.CodeTableAdapter adapter = new CodeSetTableAdapters.CodeTableAdapter())
            {
                CodeSet.CodeDataTable table = new CodeSet.CodeDataTable();
                // The new row carries the code's current in-memory version.
                table.AddCodeRow(code.TypeName, translatableName.Id, code.Version, code.IsGenerated);
                adapter.Update(table);
                // The only row in this fresh table is the one just added, and its CodeId is read
                // back after Update.
                code.Id = table[0].CodeId;
            }
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Gets a collection of all available code values for a specific code.</SPAN>
        /// </summary>
        /// <param name="typeName">The typename of the code to get the code values for.</param>
        /// <param name="session">The session to use when fetching the code values.  This session is expected to be <SPAN lang="es">opened.</SPAN></param>
        /// <returns>A collection of code values that represent all available code values for the specified code at the time of invocation.</returns>
        protected override ICollection<ICodeValue> GetCodeValues(string typeName, ISession session)
        {
            using (var adapter = new CodeSetTableAdapters.CodeValueTableAdapter())
            {
                return ConvertCodeValueTableToCodeValues(adapter.GetDataByCodeTypeName(typeName), session);
            }
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Prepares a <SPAN lang="en-US">collection of </SPAN>code <SPAN lang="en-US">values</SPAN> from a collection of code value rows.</SPAN>
        /// </summary>
        /// <param name="codeValueTable">The code value rows to use</param>
        /// <param name="session">The session to use when fetching translatable data for code values.</param>
        /// <returns>A collection of code values that map to the specified code value rows.</returns>
        private static ICollection<ICodeValue> ConvertCodeValueTableToCodeValues(CodeSet.CodeValueDataTable codeValueTable, ISession session)
        {
            // All display ids are gathered first so the translatables are fetched in a single call
            // rather than once per row.
            var displayValueIds = new List<int>(codeValueTable.Count);
            foreach (var vr in codeValueTable)
                displayValueIds.Add(vr.DisplayTrId);

            // ToDictionary throws if the returned translatables repeat an Id. The lookup below
            // throws if a row's DisplayTrId has no matching translatable.
            var displayValues = GlobalizationManager.GetTranslatables(displayValueIds, session).ToDictionary(translatable => translatable.Id);

            var codeValues = new List<ICodeValue>(codeValueTable.Count);
            // A NULL start date becomes DateTime.MinValue and a NULL end date becomes
            // DateTime.MaxValue. The insert and update paths turn these sentinels back into NULL.
            foreach (var codeValue in codeValueTable)
                codeValues.Add(new CodeValue(codeValue.ValueId, codeValue.Value, codeValue.Rank, codeValue.IsDefault,
                    codeValue.IsStartDateNull() ? DateTime.MinValue : codeValue.StartDate,
                    codeValue.IsEndDateNull() ? DateTime.MaxValue : codeValue.EndDate, codeValue.CodeId, displayValues[codeValue.DisplayTrId], codeValue.Version));
            return codeValues;
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Gets a collection of all available code values for a specific code.</SPAN>
        /// </summary>
        /// <param name="codeId">The ID of the code to get the code values for.</param>
        /// <param name="session">The session to use when fetching the code values.  This session is expected to be <SPAN lang="es">opened.</SPAN></param>
        /// <returns>A collection of code values that represent all available code values for the specified code at the time of invocation.</returns>
        protected override ICollection<ICodeValue> GetCodeValues(int codeId, ISession session)
        {
            using (var adapter = new CodeSetTableAdapters.CodeValueTableAdapter())
            {
                return ConvertCodeValueTableToCodeValues(adapter.GetDataByCodeId(codeId), session);
            }
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Saves an existing set of code values.</SPAN>
        /// </summary>
        /// <param name="codeValues">The existing set of code values to save.</param>
        /// <param name="session">The session to use when saving the code values.  This session is expected to be <SPAN lang="es">opened.</SPAN></param>
        public override void SaveCodeValues(ICollection<ICodeValue> codeValues, ISession session)
        {
            // All values are saved in one transaction. Changes to the in-memory objects go through
            // the unit of work as do/undo pairs instead of being applied directly.
            using (var transaction = session.CreateTransaction())
            {
                var changesToModel = new UnitOfWork(transaction);
                using (var adapter = new CodeSetTableAdapters.CodeValueTableAdapter())
                {
                    foreach (var codeValue in codeValues)
                    {
                        // Values of another ICodeValue type are saved through a copy. Our own
                        // CodeValue objects are saved in place.
                        if (!(codeValue is Ado.Codes.CodeValue))
                            SaveNonAdoCodeValue(codeValue, session, adapter, changesToModel);
                        else
                            SaveAdoCodeValue((Ado.Codes.CodeValue) codeValue, session, adapter, changesToModel);

                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Saves the code value using </SPAN><SPAN lang="en-US">the legacy style save code value mechanism</SPAN>
        /// </summary>
        /// <param name="codeValue">The code value being saved</param>
        /// <param name="session">The session to use</param>
        /// <param name="adapter">The code value adapter</param>
        /// <param name="changesToModel">The model</param>
        private static void SaveNonAdoCodeValue(ICodeValue codeValue, ISession session, CodeSetTableAdapters.CodeValueTableAdapter adapter, UnitOfWork changesToModel)
        {
            var displayValueClone = codeValue.DisplayValue.Clone();
            GlobalizationManager.SaveTranslatable(displayValueClone, session);
            // The copy starts at version 0 and is what gets written. The caller's object is never
            // modified on this path.
            var cv = new CodeValue(codeValue.Id, codeValue.Value, codeValue.Rank, codeValue.IsDefault, codeValue.StartDate, codeValue.EndDate, codeValue.CodeId, codeValue.DisplayValue, 0);
            // A value counts as existing only when a row with its Id is found among the rows of
            // its CodeId. Otherwise it is inserted.
            CodeSet.CodeValueDataTable table = adapter.GetDataByCodeId(cv.CodeId);
            if (table != null)
            {
                CodeSet.CodeValueRow row = table.FindByValueId(cv.Id);
                if (row != null)
                {
                    // Taking the stored version makes the version check in UpdateCodeValue match
                    // the current row.
                    cv.Version = row.Version; //By default, the version will be zero
                    UpdateCodeValue(cv, displayValueClone, adapter, changesToModel);
                    return;
                }
            }
            InsertCodeValue(cv, displayValueClone, adapter, changesToModel);
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Saves an existing <SPAN lang="en-US">ADO </SPAN>code value with all operations to be undone if a transaction is rolled back.</SPAN>
        /// </summary>
        /// <param name="codeValue">The code value to save.</param>
        /// <param name="session">The session to use when saving the code value.  This session is expected to be <SPAN lang="es">opened.</SPAN></param>
        /// <param name="adapter">The adapter to use when inserting or updating the code value.</param>
        /// <param name="changesToModel">The if-committed transaction to undo operations in if the any of the operations in the set fail.</param>
        private static void SaveAdoCodeValue(CodeValue codeValue, ISession session, CodeSetTableAdapters.CodeValueTableAdapter adapter, UnitOfWork changesToModel)
        {
            // The display value is saved first so its Id exists when the row is written.
            var displayValueClone = codeValue.DisplayValue.Clone();
            GlobalizationManager.SaveTranslatable(displayValueClone, session);

            var oldDisplayValue = codeValue.DisplayValue;
            // The swap to the saved clone is registered with its undo, which restores the previous
            // display value.
            changesToModel.Add(()=> codeValue.DisplayValue = displayValueClone, () => codeValue.DisplayValue = oldDisplayValue);

            // IsNew alone decides between insert and update. The store is not queried here.
            if (codeValue.IsNew)
                InsertCodeValue(codeValue, displayValueClone, adapter, changesToModel);
            else
                UpdateCodeValue(codeValue, displayValueClone, adapter, changesToModel);
        }

        private static void UpdateCodeValue(CodeValue codeValue, ITranslatable displayValueClone, CodeSetTableAdapters.CodeValueTableAdapter adapter, UnitOfWork changesToModel)
        {
            // The MinValue/MaxValue sentinels are written as NULL. The row must still be at
            // Version for the update to apply.
            var result = adapter.UpdateByIdAndVersion(codeValue.CodeId, codeValue.Value, displayValueClone.Id,
                                                      codeValue.Rank, codeValue.IsDefault,
                                                      codeValue.StartDate == DateTime.MinValue
                                                          ? (DateTime?)null
                                                          : codeValue.StartDate,
                                                      codeValue.EndDate == DateTime.MaxValue
                                                          ? (DateTime?)null
                                                          : codeValue.EndDate, (codeValue.Version + 1), codeValue.Id, codeValue.Version);
            // Zero rows affected means the row was changed or removed since it was read.
            if (result == 0)
                throw new DBConcurrencyException();

            var oldVersion = codeValue.Version;
            // The version bump is registered with an undo that restores the old version, rather
            // than being applied immediately.
            changesToModel.Add(() => codeValue.Version += 1, () => codeValue.Version = oldVersion);
        }

        private static void InsertCodeValue(CodeValue codeValue, ITranslatable displayValueClone, CodeSetTableAdapters.CodeValueTableAdapter adapter, UnitOfWork changesToModel)
        {
            CodeSet.CodeValueDataTable codeValueTable = new CodeSet.CodeValueDataTable();

            CodeSet.CodeValueRow row = codeValueTable.NewCodeValueRow();
            row.CodeId = codeValue.CodeId;
            row.Value = codeValue.Value;
            row.DisplayTrId = displayValueClone.Id;
            row.Rank = codeValue.Rank;
            row.IsDefault = codeValue.IsDefault;
            // Any time on DateTime.MinValue's date is stored as a NULL start, and any time on
            // DateTime.MaxValue's date as a NULL end.
            if (codeValue.StartDate.Date == DateTime.MinValue.Date)
                row.SetStartDateNull();
            else
                row.StartDate = codeValue.StartDate;
            if (codeValue.EndDate.Date == DateTime.MaxValue.Date)
                row.SetEndDateNull();
            else
                row.EndDate = codeValue.EndDate;
            row.Version = codeValue.Version;
            codeValueTable.AddCodeValueRow(row);
            adapter.Update(codeValueTable);

            var oldId = codeValue.Id;
            // The generated ValueId is read back from the single inserted row. Assigning it is
            // registered with an undo that restores the old Id.
            changesToModel.Add(()=>codeValue.Id = codeValueTable[0].ValueId, () => codeValue.Id = oldId);
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Creates a new code in the data provider and returns an object that represents that newly created code.</SPAN>
        /// </summary>
        /// <returns>An object that represents the newly created code.</returns>
        public override ICode CreateCode()
        {
            // Nothing is written here; the code gets a row only when it is passed to SaveCode.
            return new Code(GlobalizationManager.CreateTranslatable());
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Creates a new code value for the specified codeId in the data provider and returns an object that represents that newly created code value.</SPAN>
        /// </summary>
        /// <param name="codeId">The that represents the codeId of the code value.</param>
        /// <returns>An object that represents the newly created code value.</returns>
        public override ICodeValue CreateCodeValue(int codeId)
        {
            // Nothing is written here; the value gets a row only when it is passed to
            // SaveCodeValues.
            return new CodeValue(codeId, GlobalizationManager.CreateTranslatable());
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Deletes a code from the data store.</SPAN>
        /// </summary>
        /// <param name="code">The code to delete.</param>
        /// <param name="session">The session to use when deleting the code.  This session is expected to be <SPAN lang="es">opened.</SPAN></param>
        public override void DeleteCode(ICode code, ISession session)
        {
            using (var transaction = session.CreateTransaction())
            {
                // The values are deleted before the code row, each through DeleteCodeValue, so
                // their display translatables are removed as well.
                foreach (ICodeValue codeValue in GetCodeValues(code.Id, session))
                    DeleteCodeValue(codeValue, session);

                using (CodeSetTableAdapters.CodeTableAdapter adapter = new CodeSetTableAdapters.CodeTableAdapter())
                    adapter.DeleteById(code.Id);
                // The name translatable is deleted after the code row that refers to it.
                GlobalizationManager.DeleteTranslatable(code.Name.Id, session);
                transaction.Commit();
            }
        }

        /// <summary>
        /// к <SPAN lang="en-NZ">Deletes a code value from the data store.</SPAN>
        /// </summary>
        /// <param name="codeValue">The value that represents the code value to delete.</param>
        /// <param name="session">The session to use when deleting the code value.  This session is expected to be <SPAN lang="es">opened.</SPAN></param>
        public override void DeleteCodeValue(ICodeValue codeValue, ISession session)
        {
            using (var transaction = session.CreateTransaction())
            {
                using (CodeSetTableAdapters.CodeValueTableAdapter adapter = new CodeSetTableAdapters.CodeValueTableAdapter())
                    adapter.DeleteById(codeValue.Id);

                // The display translatable is deleted after the value row that refers to it.
                GlobalizationManager.DeleteTranslatable(codeValue.DisplayValue.Id, session);
                transaction.Commit();
            }
        }
    }
}
