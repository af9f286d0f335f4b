/*
 * Reads and writes codes and their code values in Oracle through typed dataset table adapters,
 * turning rows into Code and CodeValue objects whose names and display values are translatables
 * resolved through GlobalizationManager. Each save runs inside a transaction created from the
 * session. The name or display value is cloned and saved as a translatable first. The row is then
 * inserted under an id from NewId, or updated with an optimistic version check that throws
 * DBConcurrencyException when no row matches. Code value saves register their in-memory id,
 * version and display value changes with a UnitOfWork built on that transaction, each paired with
 * an undo action. Deletes remove code values before their code, and each row before its
 * translatable.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Nirvana.Core.Codes;
using Nirvana.Core.Globalization;
using Nirvana.Core.Transactions;
using Nirvana.Data.Ado;
using Nirvana.Data.Ado.Codes;
using Nirvana.Data.Oracle.Codes.CodeSetTableAdapters;

#endregion

namespace Nirvana.Data.Oracle.Codes
{
    /// <summary>
    /// Provider for retrieving codes and code values
    /// </summary>
    [Serializable]
    public class CodeProvider : Common.Codes.CodeProviderBase
    {
        /// <summary>
        /// Gets a collection of all codes
        /// </summary>
        /// <returns>Collection of all codes</returns>
        public override ICollection<ICode> GetCodes(ISession session)
        {
            // Builds one Code per row of the full code table, resolving each row's name
            // translatable separately through GlobalizationManager.
            List<ICode> codes = new List<ICode>();

            using (CodeTableAdapter codeTableAdapter = new CodeTableAdapter())
            {
                CodeSet.CodeDataTable codeTable = codeTableAdapter.GetData();

                foreach (CodeSet.CodeRow codeRow in codeTable)
                {
                    // IsGenerated is stored as a number, and any nonzero value is read as true.
                    codes.Add(
                        new Code((int) codeRow.CodeId, codeRow.TypeName,
                                 GlobalizationManager.GetTranslatable((decimal) codeRow.NameTrId, session),
                                 codeRow.IsGenerated != 0));
                }
            }

            return codes;
        }

        /// <summary>
        /// Saves the code.
        /// </summary>
        /// <param name="code">The code.</param>
        public override void SaveCode(ICode code, ISession session)
        {
            Code adoCode;
            // Codes of another ICode type are copied into a Code. The copy carries no stored
            // version, so FillAdoCodeVersion reads it from the table, letting the version check in
            // UpdateCode match the current row.
            if (!(code is Code))
            {
                adoCode = new Code(code.Id, code.TypeName, code.Name, code.IsGenerated);
                FillAdoCodeVersion(adoCode);
            }
            else
                adoCode = code as Code;

            // SaveAdoCode writes both the name translatable and the code row, so they share this
            // transaction. Commit is reached only if neither step throws.
            using (ITransaction transaction = session.CreateTransaction())
            {
                SaveAdoCode(adoCode, session);

                transaction.Commit();
            }
        }

        /// <summary>
        /// Saves the ado code.
        /// </summary>
        /// <param name="code">The code.</param>
        protected virtual void SaveAdoCode(Code code, ISession session)
        {
            // The name is cloned and saved first so the row can reference the clone's id. The
            // clone is assigned back to the code only after the insert or update returns, so on a
            // concurrency exception the caller's object keeps its previous name.
            ITranslatable nameClone = code.Name.Clone();
            GlobalizationManager.SaveTranslatable(nameClone, session);

            // CodeExists reloads the whole code table and looks up the primary key. An id not
            // found there, such as that of an unsaved code, leads to an insert.
            if (!CodeExists(code))
                InsertCode(code, nameClone);
            else
                UpdateCode(code, nameClone);

            code.Name = nameClone;
        }

        /// <summary>
        /// Fills the code's Version.
        /// </summary>
        /// <param name="code">The code.</param>
        private void FillAdoCodeVersion(Code code)
        {
            using (CodeTableAdapter codeTableAdapter = new CodeTableAdapter())
            {
                CodeSet.CodeDataTable codeTable = codeTableAdapter.GetData();

                // Example: if the row for id 5 stores version 3, the copy gets version 3, while an
                // id absent from the table gets version 0.
                if (codeTable.FindByCodeId(code.Id) != null)
                    code.Version = (int) codeTable.FindByCodeId(code.Id).Version;
                else
                    code.Version = 0;
            }
        }

        /// <summary>
        /// Codes the exists.
        /// </summary>
        /// <param name="code">The code.</param>
        private bool CodeExists(ICode code)
        {
            using (CodeTableAdapter codeTableAdapter = new CodeTableAdapter())
            {
                CodeSet.CodeDataTable codeTable = codeTableAdapter.GetData();

                return (codeTable.FindByCodeId(code.Id) != null);
            }
        }

        /// <summary>
        /// Inserts the code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="translatableName">The translatable name.</param>
        private static void InsertCode(Code code, ITranslatable translatableName)
        {
            using (CodeTableAdapter codeTableAdapter = new CodeTableAdapter())
            {
                // NewId returns a decimal that is narrowed to int. The code's own id is replaced
                // only after Insert returns.
                int codeId = (int)(decimal) codeTableAdapter.NewId();

                codeTableAdapter.Insert(codeId, code.TypeName, translatableName.Id, code.Version, code.IsGenerated ? 1 : 0);

                code.Id = codeId;
            }
        }

        /// <summary>
        /// Updates the code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <param name="translatableName">The translatable name.</param>
        private static void UpdateCode(Code code, ITranslatable translatableName)
        {
            using (CodeTableAdapter codeTableAdapter = new CodeTableAdapter())
            {
                // The update matches both the id and the current version and writes version + 1.
                // Example: a code at version 3 becomes 4 only if the stored row still holds 3;
                // otherwise no row changes, retval is 0, and a DBConcurrencyException is thrown.
                int retval = codeTableAdapter.UpdateByIdAndVersion(code.Id, code.TypeName, translatableName.Id, code.Version + 1, code.Id, code.Version);
                if (retval == 0) { throw new System.Data.DBConcurrencyException(); }

                // The in-memory version is raised only after the row changed, keeping it equal to
                // the stored version.
                code.Version++;             
            }
        }

        /// <summary>
        /// Gets the code values for the specified code name.
        /// </summary>
        /// <param name="typeName">Code name to get code values for</param>
        /// <returns>Collection of ICodeValue objects</returns>
        protected override ICollection<ICodeValue> GetCodeValues(string typeName, ISession session)
        {
            // Loads the value rows for a code type name and converts them before the adapter is
            // disposed.
            using (CodeValueTableAdapter codeValueTableAdapter = new CodeValueTableAdapter())
            {
                CodeSet.CodeValueDataTable codeValueTable = codeValueTableAdapter.GetDataByCodeTypeName(typeName);

                return ConvertCodeValueTableToCodeValues(codeValueTable, session);
            }
        }

        /// <summary>
        /// Gets the code values for the specified code ID.
        /// </summary>
        /// <param name="codeId">Code ID to get code values for</param>
        /// <returns>Collection of ICodeValue objects</returns>
        protected override ICollection<ICodeValue> GetCodeValues(int codeId, ISession session)
        {
            using (CodeValueTableAdapter codeValueTableAdapter = new CodeValueTableAdapter())
            {
                // Same conversion as the type-name overload, filtered by code id instead.
                CodeSet.CodeValueDataTable codeValueTable = codeValueTableAdapter.GetDataByCodeId(codeId);

                return ConvertCodeValueTableToCodeValues(codeValueTable, session);
            }
        }

        /// <summary>
        /// Converts a dataset CodeValue table to a list CodeValues.
        /// </summary>
        /// <param name="codeValueTable">Dataset CodeValue table</param>
        private static ICollection<ICodeValue> ConvertCodeValueTableToCodeValues(CodeSet.CodeValueDataTable codeValueTable, ISession session)
        {
            // All display translatables are fetched in one batch and keyed by id. The dictionary
            // lookup below throws KeyNotFoundException if the batch lacks a row's DisplayTrId.
            List<int> translatableIds = new List<int>(codeValueTable.Count);
            foreach(CodeSet.CodeValueRow row in codeValueTable)
            {
                translatableIds.Add((int) row.DisplayTrId);
            }
            var translatables = GlobalizationManager.GetTranslatables(translatableIds, session).ToDictionary(t => t.Id);

            List<ICodeValue> codeValues = new List<ICodeValue>(codeValueTable.Count);
            foreach (CodeSet.CodeValueRow codeValueRow in codeValueTable)
            {
                // Null start and end dates become DateTime.MinValue and DateTime.MaxValue, so a
                // value without dates is unbounded on both sides. IsDefault is read as
                // nonzero-means-true.
                codeValues.Add(
                    new CodeValue((int) codeValueRow.ValueId, codeValueRow.Value, (int) codeValueRow.Rank,
                                  codeValueRow.IsDefault != 0, codeValueRow.IsStartDateNull() ? DateTime.MinValue : codeValueRow.StartDate,
                                  codeValueRow.IsEndDateNull() ? DateTime.MaxValue : codeValueRow.EndDate, 
                                  (int) codeValueRow.CodeId,
                                  translatables[(int) codeValueRow.DisplayTrId], (int) codeValueRow.Version));

            }

            return codeValues;
        }

        /// <summary>
        /// Saves the code values.
        /// </summary>
        /// <param name="codeValues">Collection of ICodeValue objects to save.</param>
        public override void SaveCodeValues(ICollection<ICodeValue> codeValues, ISession session)
        {
            // Every value in the collection is saved within one transaction, using one shared
            // adapter. In-memory changes are handed to the UnitOfWork rather than applied
            // directly, each with an action that restores the prior value.
            using (ITransaction transaction = session.CreateTransaction())
            {
                UnitOfWork changesToModel = new UnitOfWork(transaction);
                using (CodeValueTableAdapter adapter = new CodeValueTableAdapter())
                {
                    foreach(ICodeValue codeValue in codeValues)
                    {
                        // Values of another ICodeValue type are matched to stored rows by id,
                        // while CodeValue instances rely on their IsNew flag.
                        if (!(codeValue is CodeValue))
                        {
                            SaveNonAdoCodeValue(codeValue, session, adapter, changesToModel);
                        }
                        else
                        {
                            SaveAdoCodeValue((CodeValue) codeValue, session, adapter, changesToModel);
                        }
                    }
                }

                transaction.Commit();
            }
        }

        private static void SaveNonAdoCodeValue(
            ICodeValue codeValue, ISession session, CodeValueTableAdapter adapter, UnitOfWork changesToModel)
        {
            // The display translatable is cloned and saved before the row is written, so the row
            // can store the clone's id.
            ITranslatable displayValueClone = codeValue.DisplayValue.Clone();
            GlobalizationManager.SaveTranslatable(displayValueClone, session);

            // The copy starts at version 0 and is built with the original DisplayValue. The row
            // written below uses the clone's id.
            CodeValue adoCodeValue = new CodeValue(
                codeValue.Id, codeValue.Value, codeValue.Rank, codeValue.IsDefault, codeValue.StartDate,
                codeValue.EndDate, codeValue.CodeId, codeValue.DisplayValue, 0);

            // The code's value rows are loaded and searched by value id. A matching row supplies
            // the stored version for the optimistic update; otherwise the value is inserted.
            CodeSet.CodeValueDataTable codeValueTable = adapter.GetDataByCodeId(adoCodeValue.CodeId);
            if (codeValueTable != null)
            {
                CodeSet.CodeValueRow existingCodeValueRow = codeValueTable.FindByValueId(adoCodeValue.Id);

                if (existingCodeValueRow != null)
                {
                    adoCodeValue.Version = (int) existingCodeValueRow.Version;
                    UpdateCodeValue(adoCodeValue, displayValueClone, adapter, changesToModel);
                    return;
                }
            }

            InsertCodeValue(adoCodeValue, displayValueClone, adapter, changesToModel);
        }

        private static void SaveAdoCodeValue(CodeValue codeValue, ISession session,CodeValueTableAdapter adapter, UnitOfWork changesToModel)
        {
            ITranslatable displayValueClone = codeValue.DisplayValue.Clone();
            GlobalizationManager.SaveTranslatable(displayValueClone, session);
            // The current display value is captured so the UnitOfWork's undo action can put it
            // back.
            var oldDisplayValue = codeValue.DisplayValue;
            changesToModel.Add(() => codeValue.DisplayValue = displayValueClone,() => codeValue.DisplayValue = oldDisplayValue);

            // IsNew decides between insert and update without a table lookup.
            if (codeValue.IsNew)
            {
                InsertCodeValue(codeValue, displayValueClone, adapter, changesToModel);
            }
            else
            {
                UpdateCodeValue(codeValue, displayValueClone, adapter, changesToModel);
            }
        }

        private static void UpdateCodeValue
            (CodeValue codeValue, ITranslatable displayValueClone, CodeValueTableAdapter adapter, UnitOfWork changesToModel)
        {
            // Uses the same optimistic check as for codes: the row must still hold
            // codeValue.Version and is written with Version + 1. Zero affected rows throws
            // DBConcurrencyException, which leaves the surrounding transaction before Commit.
            int retval = adapter.UpdateByIdAndVersion
                (codeValue.Id, codeValue.CodeId, codeValue.Value, displayValueClone.Id, codeValue.Rank, codeValue.IsDefault ? 1 : 0, 
                codeValue.StartDate, codeValue.EndDate, codeValue.Version + 1, codeValue.Id, codeValue.Version);
            if (retval == 0) { throw new System.Data.DBConcurrencyException(); }

            // The version bump is deferred to the UnitOfWork. Example: version 2 becomes 3 when
            // the change is applied and is set back to 2 by the undo action.
            var oldVersion = codeValue.Version;
            changesToModel.Add(() => codeValue.Version++, () => codeValue.Version = oldVersion);
        }

        private static void InsertCodeValue
            (CodeValue codeValue, ITranslatable displayValueClone, CodeValueTableAdapter adapter, UnitOfWork changesToModel)
        {
            // A fresh id is always taken from NewId, whatever id the value held. The row is
            // inserted with the value's current version.
            int codeValueId = (int)(decimal) adapter.NewId();
            var oldId = codeValue.Id;
            adapter.Insert(codeValueId, codeValue.CodeId, codeValue.Value, displayValueClone.Id, codeValue.Rank, codeValue.IsDefault ? 1 : 0, codeValue.StartDate, codeValue.EndDate, codeValue.Version);

            // The previous id is kept so the undo action can restore it.
            changesToModel.Add(() => codeValue.Id = codeValueId, () => codeValue.Id = oldId);
        }

        /// <summary>
        /// Creates an ICode
        /// </summary>
        /// <returns>ICode object</returns>
        public override ICode CreateCode()
        {
            // A new code gets a fresh translatable for its name and is written only when passed to
            // SaveCode.
            return new Code(GlobalizationManager.CreateTranslatable());
        }

        /// <summary>
        /// Creates an ICodeValue for the specified code
        /// </summary>
        /// <param name="codeId">Code to create the code value for</param>
        /// <returns>ICodeValue object</returns>
        public override ICodeValue CreateCodeValue(int codeId)
        {
            // The value is tied to codeId and given a fresh display translatable. It is written
            // only through SaveCodeValues.
            return new CodeValue(codeId, GlobalizationManager.CreateTranslatable());
        }

        /// <summary>
        /// Deletes the specified code and its associated code values
        /// </summary>
        /// <param name="code">Code object to delete</param>
        public override void DeleteCode(ICode code, ISession session)
        {
            using (ITransaction transaction = session.CreateTransaction())
            {
                // Code values are deleted first, each through DeleteCodeValue, which creates its
                // own transaction from the same session while this one is open.
                foreach (ICodeValue codeValue in GetCodeValues(code.Id, session))
                {
                    DeleteCodeValue(codeValue, session);
                }

                using (CodeTableAdapter codeTableAdapter = new CodeTableAdapter())
                {
                    // The code row is deleted only after its values, then its name translatable
                    // follows.
                    codeTableAdapter.Delete(code.Id);
                }

                GlobalizationManager.DeleteTranslatable(code.Name.Id, session);

                transaction.Commit();
            }
        }

        /// <summary>
        /// Deletes the specified code value.
        /// </summary>
        /// <param name="codeValue">Code value to delete</param>
        public override void DeleteCodeValue(ICodeValue codeValue, ISession session)
        {
            // Deletes the value row and then its display translatable, committing both together.
            using (ITransaction transaction = session.CreateTransaction())
            {
                using (CodeValueTableAdapter codeValueTableAdapter = new CodeValueTableAdapter())
                {
                    codeValueTableAdapter.Delete(codeValue.Id);
                }

                GlobalizationManager.DeleteTranslatable(codeValue.DisplayValue.Id, session);

                transaction.Commit();
            }
        }
    }
}
