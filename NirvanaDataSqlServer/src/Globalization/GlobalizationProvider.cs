/*
 * Reads and writes languages, translatables and their per-language translations in SQL Server
 * through generated table adapters, turning rows into Language, Translatable and Translation
 * objects. Reads go straight to the adapters, and a translation's null text becomes an empty
 * string. Saves and deletes run inside a transaction from the caller's session. A translatable row
 * is inserted before its translations so they can carry its id. Translation updates use a version
 * number for optimistic concurrency, and in-memory id and version changes are registered with a
 * UnitOfWork as paired apply and restore actions.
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
using Nirvana.Data.SqlServer.Globalization.GlobalizationSetTableAdapters;

namespace Nirvana.Data.SqlServer.Globalization
{
    [Serializable]
    public class GlobalizationProvider : GlobalizationProviderBase
    {
        /// <summary>
        /// Builds one Language per row of the language table, converting the stored id to int, and
        /// keeps the table's row order.
        /// </summary>
        protected override ICollection<ILanguage> GetLanguages()
        {
            var languages = new List<ILanguage>();
            using (var adapter = new LanguageTableAdapter())
            {
                var table = adapter.GetData();
                foreach (var row in table)
                {
                    languages.Add(new Language(Convert.ToInt32(row.LanguageId), row.Name, row.ISOName, row.IsDefault));
                }
            }
            return languages;
        }

        /// <summary>
        /// The empty translatable is saved at once in a session of its own, and SaveTranslatable
        /// sets its Id to the stored id before it is returned.
        /// </summary>
        public override ITranslatable CreateTranslatable()
        {
            var translatable = new Translatable();
            using(var session = SessionManager.CreateSession())
            {
                SaveTranslatable(translatable, session);
            }
            return translatable;
        }

        /// <summary>
        /// Returns null only when the id has no translation rows and no translatable row either.
        /// The existence query runs only when no translations were found.
        /// </summary>
        public override ITranslatable GetTranslatable(int translatableId, ISession session)
        {
            var translatable = new Translatable
                                   {
                                       Id = translatableId,
                                       IsNew = false
                                   };
            foreach (var translation in GetTranslations(translatable))
            {
                translatable.Translations.Add(translation);
            }
            if(translatable.Translations.Count == 0 && !TranslatableExists(translatableId))
            {
                translatable = null;
            }

            return translatable;
        }

        /// <summary>
        /// Builds one Translatable per id from a single batched query, grouping the translation
        /// rows by TranslatableId as they arrive.
        /// </summary>
        public override ICollection<ITranslatable> GetTranslatables(IEnumerable<int> translatableIds, ISession session)
        {
            var translatableMap = new Dictionary<int, ITranslatable>();
            var translationTable = GetStoredTranslations(translatableIds);
            foreach (var translationRow in translationTable)
            {
                var translatableId = translationRow.TranslatableId;
                // The first row seen for an id creates its translatable, and later rows for the
                // same id are appended to it.
                if (!translatableMap.ContainsKey(translatableId))
                {
                    translatableMap.Add(translatableId,
                                        new Translatable
                                            {
                                                Id = translatableId,
                                                IsNew = false
                                            });
                }
                var translatable = translatableMap[translatableId];
                translatable.Translations.Add(
                    new Translation(Convert.ToInt32(translationRow.TranslationId), translatable, GetLanguage(translationRow.LanguageId),
                                    translationRow.IsTranslationNull()
                                        ? string.Empty
                                        : translationRow.Translation,
                                    translationRow.Version));

            }

            // Requested ids with no translation rows still get an empty translatable, without the
            // existence check GetTranslatable makes. Except yields distinct ids, so duplicates in
            // the input cannot cause a second Add for the same key.
            foreach (var translatableId in translatableIds.Except(translatableMap.Keys))
            {
                translatableMap.Add(translatableId,
                                        new Translatable
                                            {
                                                Id = translatableId,
                                                IsNew = false
                                            });
            }

            // The result follows dictionary order, so callers should not rely on it matching the
            // input order.
            return translatableMap.Values;
        }

        private ICollection<ITranslation> GetTranslations(ITranslatable translatable)
        {
            var translationTable = GetStoredTranslations(translatable.Id);
            return ConvertTranslationsTableToTranslations(translatable, translationTable);
        }

        private ICollection<ITranslation> ConvertTranslationsTableToTranslations(ITranslatable translatable, GlobalizationSet.TranslationDataTable translationTable)
        {
            var translations = new List<ITranslation>();
            foreach (var row in translationTable)
            {
                translations.Add(new Translation(Convert.ToInt32(row.TranslationId), translatable, GetLanguage(row.LanguageId),
                                                 row.IsTranslationNull()
                                                     ? string.Empty
                                                     : row.Translation,
                                                 row.Version));
            }
            return translations;
        }

        private static GlobalizationSet.TranslationDataTable GetStoredTranslations(int translatableId)
        {
            using (var adapter = new TranslationTableAdapter())
            {
                return adapter.GetDataByTranslatableId(translatableId);
            }
        }

        private static GlobalizationSet.TranslationDataTable GetStoredTranslations(IEnumerable<int> translatableIds)
        {
            using (var adapter = new TranslationTableAdapter())
            {
                return adapter.GetDataByTranslatableIds(translatableIds);
            }
        }

        private static bool TranslatableExists(int translatableId)
        {
            using (var adapter = new TranslatableTableAdapter())
            {
                return adapter.GetDataById(translatableId).Count > 0;
            }
        }


        public override void SaveTranslatable(ITranslatable translatable, ISession session)
        {
            using (var transaction = session.CreateTransaction())
            {
                // An object of another ITranslatable type is copied into a Translatable, and one
                // existence query decides whether it is new. In that case only the copy receives
                // the new Id and IsNew values.
                var adoTranslatable = translatable is Translatable ? (Translatable) translatable : new Translatable(translatable){IsNew = !TranslatableExists(translatable.Id)};

                var currentId = translatable.Id;
                if(adoTranslatable.IsNew)
                {
                    // New translatables get a row first, so the translations saved next can
                    // reference the generated id.
                    currentId = InsertTranslatable();
                }

                // The id and IsNew flag change only after all translations have saved. An
                // exception before Commit leaves the transaction uncommitted.
                SaveTranslations(translatable.Translations, currentId, transaction);
                adoTranslatable.IsNew = false;
                adoTranslatable.Id = currentId;
                
                transaction.Commit();
            }
        }

        /// <summary>
        /// Inserts an empty translatable row and reads TranslatableId back from that row, which
        /// depends on Update writing the generated key into it.
        /// </summary>
        private static int InsertTranslatable()
        {
            var translatableTable = new GlobalizationSet.TranslatableDataTable();
            translatableTable.AddTranslatableRow(translatableTable.NewTranslatableRow());
            using (var mainAdapter = new TranslatableTableAdapter())
            {
                mainAdapter.Update(translatableTable);
            }
            return translatableTable[0].TranslatableId;
        }

        /// <summary>
        /// Stored rows are loaded once, before the loop, for the id-matching branch.
        /// </summary>
        private static void SaveTranslations(ICollection<ITranslation> translations, int translatableId, ITransaction transaction)
        {
            var modelChanges = new UnitOfWork(transaction);
            var translationTable = GetStoredTranslations(translatableId);
            using (var adapter = new TranslationTableAdapter())
            {
                // If every item is a Translation, its own IsNew flag and Version are trusted.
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
                    // Otherwise each item is matched by id against the stored rows. Unmatched
                    // items are inserted starting at version 0, and matched ones are updated using
                    // the version stored in the database, not one carried by the object.
                    foreach (var translation in translations)
                    {
                        var row = translationTable.FindByTranslationId(translation.Id);
                        if (row == null)
                        {
                            var adoTranslation = new Translation(translation.Id, translation.Translatable, translation.Language,
                                                                 translation.Value, 0);
                            InsertTranslation(translatableId, adapter, adoTranslation, modelChanges);
                        }
                        else
                        {
                            var adoTranslation = new Translation(translation.Id, translation.Translatable,
                                                                 translation.Language, translation.Value, row.Version);
                            UpdateTranslation(adapter, adoTranslation, modelChanges);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Optimistic concurrency: a row at version 3 is written as version 4 only while the stored
        /// version is still 3. If the version has moved on, no row matches and
        /// DBConcurrencyException is thrown.
        /// </summary>
        private static void UpdateTranslation(TranslationTableAdapter adapter, Translation translation, UnitOfWork modelChanges)
        {
            var linesAffected = adapter.UpdateByIdAndVersion(translation.Version + 1, translation.Value, translation.Id,
                                                             translation.Version);
            if (linesAffected == 0)
            {
                throw new DBConcurrencyException();
            }
            var oldVersion = translation.Version;
            // The in-memory version is raised only through the unit of work, with the captured old
            // value so the second action can restore it.
            modelChanges.Add(() => translation.Version++, () => translation.Version = oldVersion);
        }

        /// <summary>
        /// Each translation is inserted through its own one-row table, stored at version 0.
        /// </summary>
        private static void InsertTranslation(int translatableId, TranslationTableAdapter adapter, Translation translation, UnitOfWork modelChanges)
        {
            var table = new GlobalizationSet.TranslationDataTable();
            var row = table.NewTranslationRow();
            row.Version = 0;
            row.Translation = translation.Value;
            row.TranslatableId = translatableId;
            row.LanguageId = translation.Language.Id;
            table.AddTranslationRow(row);
            adapter.Update(table);
            var oldId = translation.Id;
            var oldVersion = translation.Version;
            // The generated TranslationId is read from the inserted row, and the previous id is
            // kept so the paired action can put it back.
            modelChanges.Add(() => translation.Id = table[0].TranslationId, () => translation.Id= oldId);
            modelChanges.Add(() => translation.Version = 0, () => translation.Version = oldVersion);
        }

        /// <summary>
        /// Translation rows are deleted before the translatable row, so no translation is left
        /// referring to a removed translatable. Both deletes commit together.
        /// </summary>
        public override void DeleteTranslatable(int translatableId, ISession session)
        {
            using (var transaction = session.CreateTransaction())
            {
                using (var adapter = new TranslationTableAdapter())
                {
                    adapter.DeleteByTranslatable(translatableId);
                }
                using (var mainAdapter = new TranslatableTableAdapter())
                {
                    mainAdapter.Delete(translatableId);
                }
                transaction.Commit();
            }
        }
    }
}
