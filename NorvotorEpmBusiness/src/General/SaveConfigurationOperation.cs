/*
 * Writes a batch of configuration rows to the database, choosing for each row between an adapter
 * update and a manual insert. Deleted, modified and unchanged rows go through
 * ConfigurationTableAdapter.Update. Added rows are first checked against the stored module ID and
 * parameter ID pair and then written with InsertConfiguration. GeneralFacade runs this inside a
 * session transaction and commits only after Execute returns, so an exception part way through
 * means Commit is never reached.
 */
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.General.GeneralTableAdapters;
using Norvotor.Epm.Entities.General;
using Nirvana.Core.Business;
using System;
using static Nirvana.Core.Common.Tracing;

namespace Norvotor.Epm.Business.General
{
    /// <summary>
    /// Operation to save the configuration
    /// </summary>
    internal class SaveConfigurationOperation : Operation
    {
        public SaveConfigurationOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
            
        }

        /// <summary>
        /// Include query to update the changes to the database using adapters.
        /// </summary>
        /// <param name="configurationDataTable">A table containing the details to be updates.</param>
        public void Execute(ConfigurationDataTable configurationDataTable)
        {
            using (NewTraceInputs(configurationDataTable))
            {
                // A null or empty table is a no-op: nothing is read or written.
                if (configurationDataTable != null && configurationDataTable.Rows.Count > 0)
                {
                    using (var adapter = new ConfigurationTableAdapter(this.InstanceUrl, this.EpmConfigPath))
                    {
                        // The loop walks a copy of the rows rather than the table's own collection
                        // while Update writes rows back during the loop.
                        foreach (ConfigurationRow configurationRow in new System.Collections.Generic.List<ConfigurationRow>(configurationDataTable))
                        {
                            // Deleted rows are handled first and sent straight to Update. Reading
                            // their column values below would throw, because the current values of
                            // a deleted DataRow cannot be accessed.
                            if (configurationRow.RowState == System.Data.DataRowState.Deleted)
                            {
                                adapter.Update(configurationRow);
                                continue;
                            }

                            // Nullable locals carry each value column into the insert. A DBNull
                            // column stays null, except ValueString, which falls back to an empty
                            // string. For example, a row with only ValueDecimal = 5 is inserted
                            // with date null, decimal 5, flag null and string "".
                            DateTime? valueDate = null;
                            decimal? valueDecimal = null;
                            bool? valueFlag = null;
                            string valueString = "";

                            if (!configurationRow.IsValueDateNull())
                                valueDate = configurationRow.ValueDate;
                            if (!configurationRow.IsValueDecimalNull())
                                valueDecimal = configurationRow.ValueDecimal;
                            if (!configurationRow.IsValueFlagNull())
                                valueFlag = configurationRow.ValueFlag;
                            if (!configurationRow.IsValueStringNull())
                                valueString = configurationRow.ValueString;

                            // Added rows are inserted by hand after the duplicate check rather
                            // than going through Update. Every other non-deleted row falls to the
                            // else branch.
                            if (configurationRow.RowState == System.Data.DataRowState.Added)
                            {
                                ConfigurationDataTable existsedRow = adapter.GetConfigurationByModuleIDAndParameterID(configurationRow.ModuleID, configurationRow.ParameterID);
                                // Any stored row with the same module ID and parameter ID aborts
                                // the whole call with a BusinessException. Rows handled earlier in
                                // the loop have already been sent to the database by then.
                                if (existsedRow != null && existsedRow.Rows.Count > 0)
                                {
                                    throw new BusinessException("Record for this module and parameter already exists");
                                }
                                else
                                {
                                    // The final argument is always passed as null.
                                    var i = adapter.InsertConfiguration(configurationRow.ModuleID, configurationRow.ParameterID,
                                                                    configurationRow.Description, valueDate,
                                                                    valueDecimal, valueFlag,
                                                                    valueString, null);
                                }
                            }
                            else
                            {
                                // Modified and unchanged rows go to the adapter's Update, which
                                // acts on each row's state.
                                adapter.Update(configurationRow);
                            }
                        }
                    }
                }
            }
        }
    }
}
