/*
 * Turns the pass/fail flags from budget code and OBS checks on a task into user messages about the
 * task's new budget code and OBS, using eight decision delegates. Each delegate reads
 * result.NewBudgetCodeResults and result.NewObsResults and tests a guard built from
 * hasEnterpriseResources, the sign of actualWork and result.CutOffDateTestFailed. When its guard
 * matches, it adds zero or more messages through the inherited AddMessage helpers and returns
 * true; otherwise it returns false. The guards are disjoint, so no two delegates match the same
 * inputs. The constructor only appends the delegates to the inherited Deciders list and evaluates
 * none of them.
 */
using Norvotor.Epm.BusinessEntities;
using Norvotor.Epm.BusinessEntities.Btaw;
using Task = Norvotor.Epm.BusinessEntities.Btaw.Task;
using BtawFlags = Norvotor.Epm.BusinessEntities.BtawFlags;

namespace Norvotor.Epm.Business.Btaw
{
    /// <summary>
    /// The delegates fall into four groups. Delegates one to three handle enterprise resources with
    /// actualWork above zero and a passed cut-off test. Delegates four to six handle the same with
    /// a failed cut-off test. Delegate seven handles enterprise resources with actualWork at most
    /// zero. Delegate eight handles tasks without enterprise resources, whatever the work and
    /// cut-off. Within each group the three or so guards together cover every combination of budget
    /// code and OBS flags.
    /// </summary>
    internal class NewBudgetCodeDecider : BtawMessageDecisionBase
    {
        /// <summary>
        /// The four arguments go unchanged to the base constructor before any delegate is added.
        /// The delegates are then appended in the order shown. Because their guards never overlap,
        /// that order does not change which delegate matches a given input.
        /// </summary>
        public NewBudgetCodeDecider(string instanceUrl, string epmConfigPath, string localDirectory, int lcId)
            : base(instanceUrl, epmConfigPath, localDirectory, lcId)
        {
            // Delegate one covers the case where the cut-off test passed and the budget code
            // exists and is not archived, but the OBS check for emptiness failed. OBS archive and
            // relation flags are not tested on this path.
            Deciders.Add(new BtawMessageDelegate(
                        (result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs) =>
                        {
                            // Shorthand for the flags of the new budget code and new OBS. The old
                            // code's flags are not read by any delegate here.
                            BtawFlags.BudgetCodeResults bc = result.NewBudgetCodeResults;
                            BtawFlags.ObsResults       obs = result.NewObsResults;
                            // All six conditions must hold. If any other budget code or OBS check
                            // failed first, delegate three reports it instead. With an empty OBS,
                            // no other delegate in the passed-cut-off group matches.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && !result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && obs.CheckObsIsNotEmptyFailed)
                            {
                                // Both the open and the closed branch test all four start/end date
                                // combinations. So once the guard matches, every path returns
                                // true, and the final return false is reached only when the guard
                                // fails.
                                if (!bc.CheckBcIsNotClosedFailed)
                                {
                                    // The OBS date flags are consulted only when both budget code
                                    // date checks pass. A failed budget date produces its own
                                    // message, and the OBS date messages are then never added.
                                    if (!bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        // Example: OBS start check failed and end check passed.
                                        // One before-OBS-start message is added, the condition
                                        // below returns true, and the transfer message is skipped.
                                        if(obs.CheckCodeStartDateFailed)
                                            AddMessageActualWorkBeforeObsStartDate(task, startDate);
                                        if (obs.CheckCodeEndDateFailed)
                                            AddMessageActualWorkAfterObsEndDate(task, endDate);
                                        // Returning here keeps the transfer message from being
                                        // added alongside any OBS date message. Both OBS messages
                                        // can appear together when both checks failed.
                                        if (obs.CheckCodeEndDateFailed || obs.CheckCodeStartDateFailed)
                                            return true;
                                        // Reached only when the budget code is open and all four
                                        // budget and OBS date checks passed. The message names
                                        // both the old and the new budget code.
                                        AddMessageActualWorkWillBeTransferedBc(task, oldBudgetCode, newBudgetCode);
                                        return true;
                                    }
                                    // The end date failed alone: only the after-budget-end message
                                    // is added, and the OBS date flags are ignored.
                                    if (!bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        return true;
                                    }
                                    // The start date failed alone: only the before-budget-start
                                    // message is added.
                                    if (bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        return true;
                                    }
                                    // Both dates failed: the before-start message is added before
                                    // the after-end message, matching the order used in every
                                    // delegate here.
                                    if (bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        return true;
                                    }
                                }
                                else
                                {
                                    // The budget code is closed for time registration. The closed
                                    // message is added in all four date cases, always after any
                                    // date messages, and no OBS date or transfer message is ever
                                    // added on this branch.
                                    if (!bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    // Example: start passed and end failed. The after-budget-end
                                    // message is added, then the closed message, and the delegate
                                    // returns true.
                                    if (!bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    // All three problems are reported together, in the order
                                    // start, end, closed.
                                    if (bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                }
                            }
                            // Reached only when the guard above did not match, since every inner
                            // path returns.
                            return false;
                        }
            ));

            // Delegate two has the same body as delegate one. It is reached through a different
            // guard: the OBS must be non-empty, not archived and related to the new budget code.
            Deciders.Add(new BtawMessageDelegate(
                        (result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs) =>
                        {
                            BtawFlags.BudgetCodeResults bc = result.NewBudgetCodeResults;
                            BtawFlags.ObsResults       obs = result.NewObsResults;
                            // With cut-off passed and the budget code valid, delegate one handles
                            // an empty OBS, this delegate handles a fully valid OBS, and delegate
                            // three handles an archived or unrelated OBS.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && !result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed
                                && !obs.CheckObsIsNotArchivedFailed
                                && !obs.CheckObsHasRelationWithBcFailed)
                            {
                                // As in delegate one, both closed-state branches cover all four
                                // date combinations. Every path inside the guard therefore returns
                                // true.
                                if (!bc.CheckBcIsNotClosedFailed)
                                {
                                    // Example: the budget code is open and both of its dates pass,
                                    // and both OBS date checks pass too. The only message added is
                                    // the transfer notice from the old to the new budget code.
                                    if (!bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        if (obs.CheckCodeStartDateFailed)
                                            AddMessageActualWorkBeforeObsStartDate(task, startDate);
                                        if (obs.CheckCodeEndDateFailed)
                                            AddMessageActualWorkAfterObsEndDate(task, endDate);
                                        // Any failed OBS date check ends the delegate here,
                                        // without the transfer message.
                                        if (obs.CheckCodeEndDateFailed || obs.CheckCodeStartDateFailed)
                                            return true;
                                        // The transfer message appears only when no budget code or
                                        // OBS date message was added.
                                        AddMessageActualWorkWillBeTransferedBc(task, oldBudgetCode, newBudgetCode);
                                        return true;
                                    }
                                    if (!bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        return true;
                                    }
                                }
                                else
                                {
                                    // On the closed branch the OBS date results are not read.
                                    if (!bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    if (!bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    // Both budget dates failed on a closed code: three messages
                                    // are added, with the closed message last.
                                    if (bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                }
                            }
                            // Reached only when the guard fails.
                            return false;
                        }
            ));

            // Delegate three reports one structural failure when the cut-off test passed. It
            // checks the relation between OBS and budget code, then an archived OBS, then an
            // archived budget code, then a missing budget code.
            Deciders.Add(new BtawMessageDelegate(
                        (result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs) =>
                        {
                            BtawFlags.BudgetCodeResults bc = result.NewBudgetCodeResults;
                            BtawFlags.ObsResults       obs = result.NewObsResults;

                            // Each later guard drops the prerequisites that the earlier ones
                            // required. The message reported is for the earliest failing check in
                            // the order: budget code exists, budget code not archived, OBS not
                            // archived, OBS related.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && !result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed
                                && !obs.CheckObsIsNotArchivedFailed
                                && obs.CheckObsHasRelationWithBcFailed)
                            {
                                // Matches only when everything else about the budget code and OBS
                                // is valid and just the relation check failed.
                                AddMessageBudgetCodeIsNotAllowedToRegisterOnObs(task, newObs, newBudgetCode);
                                return true;
                            }
                            // Example: budget code exists and is not archived, OBS is not empty
                            // but is archived. The relation guard above fails on the archive
                            // condition, so this guard matches, and only the OBS-archived message
                            // is added.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && !result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed
                                && obs.CheckObsIsNotArchivedFailed)
                            {
                                AddMessageObsIsArchived(task, newObs);
                                return true;
                            }
                            // The OBS flags are not consulted here, so an archived budget code is
                            // reported alone even if the OBS is empty or archived too.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && !result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && bc.CheckBcIsNotArchivedFailed)
                            {
                                AddMessageBcIsArchived(task, newBudgetCode);
                                return true;
                            }
                            // A missing budget code is reported whatever its archive flag and the
                            // OBS flags say.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && !result.CutOffDateTestFailed
                                && bc.CheckBcExistsFailed)
                            {
                                AddMessageBcDoesNotExist(task, newBudgetCode);
                                return true;
                            }
                            // Example: budget code exists and is not archived, but the OBS is
                            // empty. Every guard here fails and false is returned; that case
                            // belongs to delegate one.
                            return false;
                        }
            ));

            // Delegate four mirrors delegate one for a failed cut-off test: budget code valid and
            // OBS empty. It differs only in the message added when every date check passes.
            Deciders.Add(new BtawMessageDelegate(
                        (result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs) =>
                        {
                            BtawFlags.BudgetCodeResults bc = result.NewBudgetCodeResults;
                            BtawFlags.ObsResults       obs = result.NewObsResults;
                            // Here result.CutOffDateTestFailed must be true, which separates this
                            // group of three from delegates one to three.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && obs.CheckObsIsNotEmptyFailed)
                            {
                                // Both closed-state branches again cover all four date
                                // combinations, so every path inside the guard returns true.
                                if (!bc.CheckBcIsNotClosedFailed)
                                {
                                    if (!bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        if (obs.CheckCodeStartDateFailed)
                                            AddMessageActualWorkBeforeObsStartDate(task, startDate);
                                        if (obs.CheckCodeEndDateFailed)
                                            AddMessageActualWorkAfterObsEndDate(task, endDate);
                                        // Any OBS date message ends the delegate without the
                                        // cut-off message.
                                        if (obs.CheckCodeEndDateFailed || obs.CheckCodeStartDateFailed)
                                            return true;
                                        // Added instead of a transfer message: with all date
                                        // checks passing and an open budget code, the only problem
                                        // reported is the cut-off date.
                                        AddMessageAcutalWorkBeforeCutOffDate(task, cutOffDate);
                                        return true;
                                    }
                                    if (!bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        return true;
                                    }
                                }
                                else
                                {
                                    // As in delegate one, a closed budget code gets date messages
                                    // and then the closed message. The cut-off message is not
                                    // added on this branch.
                                    if (!bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    if (!bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                }
                            }
                            // Reached only when the guard fails.
                            return false;
                        }
            ));

            // Delegate five mirrors delegate two for a failed cut-off test: budget code valid and
            // OBS non-empty, not archived and related to the budget code.
            Deciders.Add(new BtawMessageDelegate(
                        (result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs) =>
                        {
                            BtawFlags.BudgetCodeResults bc = result.NewBudgetCodeResults;
                            BtawFlags.ObsResults       obs = result.NewObsResults;
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed
                                && !obs.CheckObsIsNotArchivedFailed
                                && !obs.CheckObsHasRelationWithBcFailed)
                            {
                                // Every date combination in both branches returns true, so the
                                // closing return false is reached only when the guard fails.
                                if (!bc.CheckBcIsNotClosedFailed)
                                {
                                    // Example: the code is open, both budget dates pass, and the
                                    // OBS end check failed. Only the after-OBS-end message is
                                    // added, and the cut-off message is skipped.
                                    if (!bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        if (obs.CheckCodeStartDateFailed)
                                            AddMessageActualWorkBeforeObsStartDate(task, startDate);
                                        if (obs.CheckCodeEndDateFailed)
                                            AddMessageActualWorkAfterObsEndDate(task, endDate);
                                        if (obs.CheckCodeEndDateFailed || obs.CheckCodeStartDateFailed)
                                            return true;
                                        // The cut-off message is added only when all four budget
                                        // and OBS date checks passed on an open code.
                                        AddMessageAcutalWorkBeforeCutOffDate(task, cutOffDate);
                                        return true;
                                    }
                                    if (!bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        return true;
                                    }
                                }
                                else
                                {
                                    // With the budget code closed, the OBS date flags and the
                                    // cut-off message are not used.
                                    if (!bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    if (!bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && !bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                    if (bc.CheckCodeStartDateFailed && bc.CheckCodeEndDateFailed)
                                    {
                                        AddMessageActualWorkBeforeBudgetStartDate(task, startDate);
                                        AddMessageActualWorkAfterBudgetEndDate(task, endDate);
                                        AddMessageBcClosedForTimeRegistration(task, newBudgetCode);
                                        return true;
                                    }
                                }
                            }
                            // Reached only when the guard fails.
                            return false;
                        }
            ));

            // Delegate six mirrors delegate three for a failed cut-off test. It reports exactly
            // one structural failure, in the same priority order.
            Deciders.Add(new BtawMessageDelegate(
                        (result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs) =>
                        {
                            BtawFlags.BudgetCodeResults bc = result.NewBudgetCodeResults;
                            BtawFlags.ObsResults       obs = result.NewObsResults;

                            // Matches when only the relation check failed, with the budget code
                            // and OBS otherwise valid.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed
                                && !obs.CheckObsIsNotArchivedFailed
                                && obs.CheckObsHasRelationWithBcFailed)
                            {
                                AddMessageBudgetCodeIsNotAllowedToRegisterOnObs(task, newObs, newBudgetCode);
                                return true;
                            }

                            // Selected only when the relation guard did not match because the OBS
                            // is archived. The relation flag is not consulted.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed
                                && obs.CheckObsIsNotArchivedFailed)
                            {
                                AddMessageObsIsArchived(task, newObs);
                                return true;
                            }

                            // An archived existing budget code takes priority over every OBS
                            // problem.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && result.CutOffDateTestFailed
                                && !bc.CheckBcExistsFailed
                                && bc.CheckBcIsNotArchivedFailed)
                            {
                                AddMessageBcIsArchived(task, newBudgetCode);
                                return true;
                            }
                            // A missing budget code is reported regardless of the other budget
                            // code and OBS flags.
                            if (hasEnterpriseResources
                                && actualWork > 0
                                && result.CutOffDateTestFailed
                                && bc.CheckBcExistsFailed)
                            {
                                AddMessageBcDoesNotExist(task, newBudgetCode);
                                return true;
                            }

                            // Example: OBS empty with a valid budget code. No guard here matches,
                            // and delegate four handles it instead.
                            return false;
                        }
            ));


            // Delegate seven covers enterprise resources with actualWork at most zero. The cut-off
            // flag and all date flags are not read, so no date, closed, transfer or cut-off
            // message is ever added here.
            Deciders.Add(new BtawMessageDelegate(
                        (result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs) =>
                        {
                            BtawFlags.BudgetCodeResults bc = result.NewBudgetCodeResults;
                            BtawFlags.ObsResults obs = result.NewObsResults;
                            // An empty OBS with a valid budget code is accepted silently: it
                            // returns true without adding any message.
                            if (hasEnterpriseResources
                                && actualWork <= 0
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && obs.CheckObsIsNotEmptyFailed)
                            {
                                return true;
                            }
                            // A non-empty, non-archived OBS with a valid budget code is fully
                            // valid when related to the budget code. Otherwise it gets only the
                            // not-allowed message.
                            if (hasEnterpriseResources
                                && actualWork <= 0
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed
                                && !obs.CheckObsIsNotArchivedFailed)
                            {
                                // A valid relation means nothing to report, but the delegate still
                                // returns true because its guard matched.
                                if (!obs.CheckObsHasRelationWithBcFailed)
                                    return true;


                                AddMessageBudgetCodeIsNotAllowedToRegisterOnObs(task, newObs, newBudgetCode);
                                return true;
                            }

                            // Example: budget code valid, OBS not empty but archived. The guard
                            // above fails on the archive condition, so this one adds the
                            // OBS-archived message.
                            if (hasEnterpriseResources
                                && actualWork <= 0
                                && !bc.CheckBcExistsFailed
                                && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed
                                && obs.CheckObsIsNotArchivedFailed)
                            {
                                AddMessageObsIsArchived(task, newObs);
                                return true;
                            }

                            // The OBS flags are ignored once the budget code is archived.
                            if (hasEnterpriseResources
                                && actualWork <= 0
                                && !bc.CheckBcExistsFailed
                                && bc.CheckBcIsNotArchivedFailed)
                            {
                                AddMessageBcIsArchived(task, newBudgetCode);
                                return true;
                            }
                            // A missing budget code is reported ahead of every other flag.
                            if (hasEnterpriseResources
                                && actualWork <= 0
                                && bc.CheckBcExistsFailed)
                            {
                                AddMessageBcDoesNotExist(task, newBudgetCode);
                                return true;
                            }

                            // Reached only when hasEnterpriseResources is false, or actualWork is
                            // neither above zero nor at most zero, since the five guards above
                            // cover every flag combination.
                            return false;
                        }
            ));

            // Delegate eight covers tasks without enterprise resources. Neither actualWork nor the
            // cut-off test is consulted. It applies the same silent-accept and priority rules as
            // delegate seven.
            Deciders.Add(new BtawMessageDelegate(
                        (result, task, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs) =>
                        {
                            BtawFlags.BudgetCodeResults bc = result.NewBudgetCodeResults;
                            BtawFlags.ObsResults       obs = result.NewObsResults;
                            // An empty OBS with a valid budget code is accepted without a message,
                            // as in delegate seven.
                            if (!hasEnterpriseResources && !bc.CheckBcExistsFailed &&
                                !bc.CheckBcIsNotArchivedFailed && obs.CheckObsIsNotEmptyFailed)
                            {
                                return true;
                            }
                            // A valid, non-archived OBS yields no message when related to the
                            // budget code. Otherwise it gets the not-allowed message.
                            if (!hasEnterpriseResources && !bc.CheckBcExistsFailed && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed && !obs.CheckObsIsNotArchivedFailed)
                            {
                                if (!obs.CheckObsHasRelationWithBcFailed)
                                    return true;


                                AddMessageBudgetCodeIsNotAllowedToRegisterOnObs(task, newObs, newBudgetCode);
                                return true;
                            }

                            // An archived OBS is reported only when the budget code itself exists
                            // and is not archived.
                            if (!hasEnterpriseResources && !bc.CheckBcExistsFailed && !bc.CheckBcIsNotArchivedFailed
                                && !obs.CheckObsIsNotEmptyFailed && obs.CheckObsIsNotArchivedFailed)
                            {
                                AddMessageObsIsArchived(task, newObs);
                                return true;
                            }

                            // An archived budget code is reported regardless of any OBS flag.
                            if (!hasEnterpriseResources && !bc.CheckBcExistsFailed && bc.CheckBcIsNotArchivedFailed)
                            {
                                AddMessageBcIsArchived(task, newBudgetCode);
                                return true;
                            }
                            // A missing budget code is reported first in priority, whatever the
                            // other flags say.
                            if (!hasEnterpriseResources && bc.CheckBcExistsFailed)
                            {
                                AddMessageBcDoesNotExist(task, newBudgetCode);
                                return true;
                            }

                            // Reached only when hasEnterpriseResources is true, because the guards
                            // above together cover every flag combination without enterprise
                            // resources.
                            return false;
                        }
            ));

        }
    }
}
