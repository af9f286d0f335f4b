/*
 * Stores and loads translatable texts and their per-language translations through table adapters
 * of the GlobalizationSet typed dataset. Reads build Translatable and Translation objects from
 * translation rows, turning a null translation column into an empty string. SaveTranslatable
 * inserts the translatable row when it is new, then inserts or updates each translation inside one
 * session transaction, using a version number for optimistic concurrency. In-memory id and version
 * changes are not made directly; they are registered as apply and revert action pairs on a
 * UnitOfWork built from that transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Nirvana.Common.Globalization;
using Nirvana.Core.Globalization;
using Nirvana.Core.Transactions;
using Nirvana.Data.Ado;
using Nirvana.Data.Ado.Globalization;
using Nirvana.Data.Oracle.Globalization.GlobalizationSetTableAdapters;
using Language=Nirvana.Data.Ado.Globalization.Language;
using Translatable=Nirvana.Data.Ado.Globalization.Translatable;
using Translation=Nirvana.Data.Ado.Globalization.Translation;
using Nirvana.Core.Common;

namespace Nirvana.Data.Oracle.Globalization
{
    [Serializable]
    public class GlobalizationProvider : GlobalizationProviderBase
    {
        protected override ICollection<ILanguage> GetLanguages()
        {
            var languages = new List<ILanguage>();

            using (var languageTableAdapter = new LanguageTableAdapter())
            {
                GlobalizationSet.LanguageDataTable languageDataTable = languageTableAdapter.GetData();

                foreach (GlobalizationSet.LanguageRow languageRow in languageDataTable)
                {
                    // The IsDefault column is numeric, and any nonzero value marks the default
                    // language.
                    var language = new Language(Convert.ToInt32(languageRow.LanguageId), languageRow.Name,
                        languageRow.ISOName, languageRow.IsDefault != 0);
                    languages.Add(language);
                }
            }

            return languages;
        }

        public override ITranslatable CreateTranslatable()
        {
            using (Tracing.NewTraceInputs())
            {
                // No translatable row is written here; SaveTranslatable inserts it later only if
                // the object's IsNew flag is set.
                return new Translatable { Id = NewTranslatableId() };
            }
        }

        public override ITranslatable GetTranslatable(int translatableId, ISession session)
        {
            var translatable = new Translatable { Id = translatableId, IsNew = false };

            foreach (ITranslation translation in GetTranslations(translatable))
            {
                translatable.Translations.Add(translation);
            }

            // An empty translation list alone cannot tell an unknown id from a translatable
            // without translations, so the translatable table is queried only in that case; an
            // unknown id returns null.
            if (translatable.Translations.Count == 0 && !TranslatableExists(translatableId))
            {
                translatable = null;
            }

            return translatable;
        }

        public override ICollection<ITranslatable> GetTranslatables(
            IEnumerable<int> translatableIds, ISession session)
        {
            // Keyed by id so that all rows for one translatable are gathered onto a single object
            // while the translation table is scanned.
            var translatables = new Dictionary<int, ITranslatable>();

            GlobalizationSet.TranslationDataTable translationTable = GetStoredTranslations(translatableIds);

            foreach (GlobalizationSet.TranslationRow editedTranslationRow in translationTable)
            {
                int translatableId = Convert.ToInt32(editedTranslationRow.TranslatableId);
                if (!translatables.ContainsKey(translatableId))
                {
                    translatables.Add(translatableId, new Translatable { Id = translatableId, IsNew = false });
                }

                ITranslatable translatable = translatables[translatableId];

                translatable.Translations.Add(new Translation(
                    Convert.ToInt32(editedTranslationRow.TranslationId),
                    translatable,
                    GetLanguage((int)editedTranslationRow.LanguageId),
                    editedTranslationRow.IsTranslationNull() ? string.Empty : editedTranslationRow.Translation,
                    (int)editedTranslationRow.Version)
                    );
            }

            // Requested ids without translation rows still get an empty Translatable, with no
            // check of the translatable table, so unlike GetTranslatable this never returns null
            // for an unknown id. Except yields distinct values, so a repeated id is added once.
            IEnumerable<int> missingTranslatables = translatableIds.Except(translatables.Keys);

            foreach (int translatableId in missingTranslatables)
            {
                translatables.Add(translatableId, new Translatable { Id = translatableId, IsNew = false });
            }
            return translatables.Values;
        }

        private static bool TranslatableExists(int translatableId)
        {
            using (var translatableTableAdapter = new TranslatableTableAdapter())
            {
                return translatableTableAdapter.GetDataById(translatableId).Count > 0;
            }
        }

        private ICollection<ITranslation> GetTranslations(ITranslatable translatable)
        {
            GlobalizationSet.TranslationDataTable translationTable = GetStoredTranslations(translatable.Id);

            return ConvertTranslationsTableToTranslations(translatable, translationTable);
        }

        private ICollection<ITranslation> ConvertTranslationsTableToTranslations(
            ITranslatable translatable, GlobalizationSet.TranslationDataTable translationTable)
        {
            var translations = new List<ITranslation>();

            foreach (GlobalizationSet.TranslationRow editedTranslationRow in translationTable)
            {
                translations.Add(new Translation(
                    Convert.ToInt32(editedTranslationRow.TranslationId),
                    translatable,
                    GetLanguage((int)editedTranslationRow.LanguageId),
                    editedTranslationRow.IsTranslationNull() ? string.Empty : editedTranslationRow.Translation,
                    (int)editedTranslationRow.Version)
                    );
            }

            return translations;
        }

        private static GlobalizationSet.TranslationDataTable GetStoredTranslations(int translatableId)
        {
            using (var translationTableAdapter = new TranslationTableAdapter())
            {
                return translationTableAdapter.GetDataByTranslatableId(translatableId);
            }
        }

        private static GlobalizationSet.TranslationDataTable GetStoredTranslations(
            IEnumerable<int> translatableIds)
        {
            using (var translationTableAdapter = new TranslationTableAdapter())
            {
                return translationTableAdapter.GetDataByTranslatableIds(translatableIds);
            }
        }

        public override void SaveTranslatable(ITranslatable translatable, ISession session)
        {
            using (ITransaction transaction = session.CreateTransaction())
            {
                Translatable internalNewTranslatable;
                // A foreign ITranslatable has no IsNew flag to rely on, so it is wrapped and its
                // newness is decided by querying the translatable table; an internal Translatable
                // keeps its own flag.
                if (!(translatable is Translatable))
                {
                    internalNewTranslatable = new Translatable(translatable)
                    {
                        IsNew = !TranslatableExists(translatable.Id)
                    };
                }
                else
                {
                    internalNewTranslatable = (Translatable)translatable;
                }

                if (internalNewTranslatable.IsNew)
                {
                    // The translatable row goes in before any translation row, so the translations
                    // saved next refer to an id that already exists within the same transaction.
                    InsertTranslatable(translatable);
                }

                SaveTranslations(translatable.Translations, translatable.Id, transaction);

                // Cleared so a later save of the same internal Translatable updates its
                // translations instead of inserting the translatable row again.
                internalNewTranslatable.IsNew = false;

                // An exception thrown above leaves this line unreached, so the transaction is
                // disposed without a commit.
                transaction.Commit();
            }
        }

        private static void InsertTranslatable(ITranslatable translatable)
        {
            using (var translatableTableAdapter = new TranslatableTableAdapter())
            {
                translatableTableAdapter.Insert(translatable.Id);
            }
        }

        private static int NewTranslatableId()
        {
            using (Tracing.NewTraceInputs())
            {
                using (var translatableTableAdapter = new TranslatableTableAdapter())
                {
                    return (int)(decimal)translatableTableAdapter.NewId();
                }
            }
        }

        private static void SaveTranslations(
            ICollection<ITranslation> translations, int translatableId, ITransaction transaction)
        {
            // Collects paired apply and undo actions for in-memory id and version changes, bound
            // to the same transaction as the database writes.
            var modelChanges = new UnitOfWork(transaction);
            GlobalizationSet.TranslationDataTable storedTranslations = GetStoredTranslations(translatableId);

            using (var adapter = new TranslationTableAdapter())
            {
                // True only when every element is the internal Translation type, since OfType
                // drops other types and nulls; an empty collection also passes and saves nothing.
                // In this branch each item's own IsNew flag and Version are used as given.
                if (translations.OfType<Translation>().Count() == translations.Count())
                {
                    foreach (Translation translation in translations)
                    {
                        if (translation.IsNew)
                        {
                            InsertTranslation(translatableId, adapter, translation, modelChanges);
                        }
                        else
                        {
                            UpdateTranslation(adapter, translation, modelChanges);
                        }
                    }
                }
                else
                {
                    // Otherwise the stored rows read above decide the operation: an id with no
                    // stored row is inserted with version 0, and a match is updated with the
                    // stored version, so the incoming value replaces the stored one whatever
                    // version the caller held.
                    foreach (ITranslation translation in translations)
                    {
                        GlobalizationSet.TranslationRow storedTranslation = storedTranslations.FindByTranslationId(translation.Id);
                        if (storedTranslation == null)
                        {
                            var newTranslation = new Translation(translation.Id, translation.Translatable, translation.Language,
                                translation.Value, 0);

                            InsertTranslation(translatableId, adapter, newTranslation, modelChanges);
                        }
                        else
                        {
                            var overwrittenTranslation = new Translation(translation.Id, translation.Translatable,
                                translation.Language, translation.Value, (int)storedTranslation.Version);
                            UpdateTranslation(adapter, overwrittenTranslation, modelChanges);
                        }
                    }
                }
            }
        }

        private static void UpdateTranslation(
            TranslationTableAdapter adapter, Translation translation, UnitOfWork modelChanges)
        {
            // Writes Version + 1 only where the row still holds the expected Version; a
            // translation read at version 3 moves the row from 3 to 4.
            int affectedRows = adapter.UpdateByIdAndVersion(translation.Version + 1,
                translation.Value,
                translation.Id, translation.Version);

            // Zero affected rows means no row with this id still has the version that was read,
            // which is reported as DBConcurrencyException.
            if (affectedRows == 0)
                throw new DBConcurrencyException();

            // Captured before registration so the revert action restores the pre-save value, while
            // the apply action moves the object to the version just written.
            int oldVersion = translation.Version;

            modelChanges.Add(
                () => translation.Version++,
                () => translation.Version = oldVersion);
        }

        private static void InsertTranslation(int translatableId,
            TranslationTableAdapter adapter, Translation translation,
            UnitOfWork modelChanges)
        {
            // The value from NewId is unboxed as decimal and then narrowed to int; unboxing an
            // object straight to int throws unless it holds exactly an int.
            var newId = (int)(decimal)adapter.NewId();
            adapter.Insert(newId,
                translation.Version, translatableId,
                translation.Language.Id, translation.Value);

            // Old values are captured so the revert actions can put the object back as it was
            // before the insert, while the apply actions give it the database id and version 0.
            int oldId = translation.Id;
            int oldVersion = translation.Version;

            modelChanges.Add(
                () => translation.Id = newId,
                () => translation.Id = oldId);

            modelChanges.Add(
                () => translation.Version = 0,
                () => translation.Version = oldVersion);
        }

        public override void DeleteTranslatable(int translatableId, ISession session)
        {
            using (ITransaction transaction = session.CreateTransaction())
            {
                // Translation rows are deleted before the translatable row, so no translation is
                // left referring to a removed translatable id, and both deletes share one commit.
                using (var translationTableAdapter = new TranslationTableAdapter())
                {
                    translationTableAdapter.DeleteByTranslatable(translatableId);
                }

                using (var translatableTableAdapter = new TranslatableTableAdapter())
                {
                    translatableTableAdapter.Delete(translatableId);
                }

                transaction.Commit();
            }
        }
    }
}
