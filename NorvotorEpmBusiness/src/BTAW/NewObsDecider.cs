/*
 * Registers eight decision delegates that turn the precomputed validation flags for a task's new
 * OBS and new budget code into user messages. Each delegate receives the same Results object,
 * together with the task, its dates, its actual work and the old and new codes. It tests a guard
 * built from the enterprise-resource flag, whether actual work is positive, the cut-off test and
 * the archive, emptiness and relation checks. It then adds zero, one or two messages through
 * inherited AddMessage helpers, and returns true when one of its guards matches and false
 * otherwise. ObsDecider builds this class on each check, runs GenerateMessages and copies the
 * collected Messages into its own list.
 */
using System;
using Norvotor.Epm.BusinessEntities.Btaw;

namespace Norvotor.Epm.Business.Btaw
{
    /// <summary>
    /// Has no members besides its constructor; all of the decision logic lives in the delegates it
    /// adds to the inherited Deciders collection.
    /// </summary>
    internal class NewObsDecider : BtawMessageDecisionBase
    {
        /// <summary>
        /// The four arguments pass unchanged to the base constructor, and ObsDecider supplies its
        /// own configuration values here. The eight guards are disjoint. Take any combination of
        /// the enterprise-resource flag, actual work above zero or not, the cut-off result and the
        /// archive, emptiness and relation flags: exactly one delegate returns true for it.
        /// Widening or adding a guard can therefore make two delegates add messages for the same
        /// task.
        /// </summary>
        public NewObsDecider(String instanceUrl, String epmConfigPath, String localDirectory, Int32 lcId)
            : base(instanceUrl, epmConfigPath, localDirectory, lcId)
        {
            // Case: enterprise resources, positive actual work, cut-off test passed, OBS not
            // archived, and the new budget code empty because its not-empty check failed. The
            // budget code archive flag and the OBS-to-budget-code relation flag are not read in
            // this case.
            Deciders.Add(delegate(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
                             {
                                 // Only the flags for the new budget code and the new OBS are
                                 // read; oldObs serves just as text for the transfer message.
                                 var bcResults = result.NewBudgetCodeResults;
                                 var obsResults = result.NewObsResults;
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     !result.CutOffDateTestFailed &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     bcResults.CheckBcIsNotEmptyFailed)
                                 {
                                     // The four date branches below cover every combination of the
                                     // start-date and end-date flags, so once the outer guard
                                     // holds, this delegate always returns true. For example,
                                     // StartDateFailed true and EndDateFailed false reaches the
                                     // third branch and adds only the message with startDate.
                                     if (!obsResults.CheckCodeStartDateFailed &&
                                         !obsResults.CheckCodeEndDateFailed)
                                     {
                                         // With both date checks passing, the single message names
                                         // the old and new OBS codes.
                                         AddMessageActualWorkWillBeTransferedObs(task, oldObs, newObs);

                                         return true;
                                     }
                                     if (!obsResults.CheckCodeStartDateFailed &&
                                         obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkAfterObsEndDate(task, endDate);

                                         return true;
                                     }
                                     if (obsResults.CheckCodeStartDateFailed &&
                                         !obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkBeforeObsStartDate(task, startDate);

                                         return true;
                                     }
                                     // When both date checks fail, two messages are added, the
                                     // end-date message first; delegates two, four and five add
                                     // the same pair with the start-date message first.
                                     if (obsResults.CheckCodeStartDateFailed &&
                                         obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkAfterObsEndDate(task, endDate);
                                         AddMessageActualWorkBeforeObsStartDate(task, startDate);

                                         return true;
                                     }
                                 }
                                 // Reached only when the outer guard fails, because the inner date
                                 // branches are exhaustive.
                                 return false;
                             });
            // Same as the first delegate but for a usable budget code: not empty, not archived,
            // and related to the new OBS. The date branches and their messages match the first
            // delegate's.
            Deciders.Add(delegate(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
                             {
                                 var bcResults = result.NewBudgetCodeResults;
                                 var obsResults = result.NewObsResults;
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     !result.CutOffDateTestFailed &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     !bcResults.CheckBcIsNotArchivedFailed &&
                                     !obsResults.CheckObsHasRelationWithBcFailed)
                                 {
                                     if (!obsResults.CheckCodeStartDateFailed &&
                                         !obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkWillBeTransferedObs(task, oldObs, newObs);

                                         return true;
                                     }
                                     if (!obsResults.CheckCodeStartDateFailed &&
                                         obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkAfterObsEndDate(task, endDate);

                                         return true;
                                     }
                                     if (obsResults.CheckCodeStartDateFailed &&
                                         !obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkBeforeObsStartDate(task, startDate);

                                         return true;
                                     }
                                     if (obsResults.CheckCodeStartDateFailed &&
                                         obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkBeforeObsStartDate(task, startDate);
                                         AddMessageActualWorkAfterObsEndDate(task, endDate);

                                         return true;
                                     }
                                 }
                                 return false;
                             });
            // Failure cases for enterprise resources with positive actual work and a passed
            // cut-off test. Each branch adds exactly one message and ignores the OBS date flags.
            Deciders.Add(delegate(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
                             {
                                 var bcResults = result.NewBudgetCodeResults;
                                 var obsResults = result.NewObsResults;
                                 // The budget code is present and not archived, but the new OBS
                                 // has no relation to it; the message names both codes.
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     !result.CutOffDateTestFailed &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     !bcResults.CheckBcIsNotArchivedFailed &&
                                     obsResults.CheckObsHasRelationWithBcFailed)
                                 {
                                     AddMessageObsCodeIsNotAllowedToRegisterOnBudgetCode(task, newObs, newBudgetCode);
                                     return true;
                                 }
                                 // The relation flag is not read here, so an archived budget code
                                 // yields only the archive message even if the relation check also
                                 // failed.
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     !result.CutOffDateTestFailed &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     bcResults.CheckBcIsNotArchivedFailed)
                                 {
                                     AddMessageBcIsArchivedObs(task, newBudgetCode);
                                     return true;
                                 }
                                 // An archived OBS is reported alone, whatever the budget code
                                 // flags say, since this guard does not read them. The two guards
                                 // above both require the OBS to be unarchived, so the three
                                 // branches never overlap.
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     !result.CutOffDateTestFailed &&
                                     obsResults.CheckObsIsNotArchivedFailed)
                                 {
                                     AddMessageObsIsArchived(task, newObs);
                                     return true;
                                 }
                                 // Returned when the budget code is empty or fully valid, which
                                 // are the first and second delegates' cases, or when the outer
                                 // conditions do not hold.
                                 return false;
                             });

            // Mirror of the first delegate for a failed cut-off test. Only the branch where both
            // dates pass differs: it reports actual work before cutOffDate instead of the OBS
            // transfer. When a date check fails, only the OBS date messages are added, with no
            // cut-off message.
            Deciders.Add(delegate(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
                             {
                                 var bcResults = result.NewBudgetCodeResults;
                                 var obsResults = result.NewObsResults;
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     result.CutOffDateTestFailed &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     bcResults.CheckBcIsNotEmptyFailed)
                                 {
                                     if (!obsResults.CheckCodeStartDateFailed &&
                                         !obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageAcutalWorkBeforeCutOffDate(task, cutOffDate);

                                         return true;
                                     }
                                     if (!obsResults.CheckCodeStartDateFailed &&
                                         obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkAfterObsEndDate(task, endDate);

                                         return true;
                                     }
                                     if (obsResults.CheckCodeStartDateFailed &&
                                         !obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkBeforeObsStartDate(task, startDate);

                                         return true;
                                     }
                                     if (obsResults.CheckCodeStartDateFailed &&
                                         obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkBeforeObsStartDate(task, startDate);
                                         AddMessageActualWorkAfterObsEndDate(task, endDate);

                                         return true;
                                     }
                                 }
                                 return false;
                             });
            // Mirror of the second delegate for a failed cut-off test, with the cut-off message
            // likewise replacing the transfer message when both date checks pass.
            Deciders.Add(delegate(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
                             {
                                 var bcResults = result.NewBudgetCodeResults;
                                 var obsResults = result.NewObsResults;
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     result.CutOffDateTestFailed &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     !bcResults.CheckBcIsNotArchivedFailed &&
                                     !obsResults.CheckObsHasRelationWithBcFailed)
                                 {
                                     if (!obsResults.CheckCodeStartDateFailed &&
                                         !obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageAcutalWorkBeforeCutOffDate(task, cutOffDate);

                                         return true;
                                     }
                                     if (!obsResults.CheckCodeStartDateFailed &&
                                         obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkAfterObsEndDate(task, endDate);

                                         return true;
                                     }
                                     if (obsResults.CheckCodeStartDateFailed &&
                                         !obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkBeforeObsStartDate(task, startDate);

                                         return true;
                                     }
                                     if (obsResults.CheckCodeStartDateFailed &&
                                         obsResults.CheckCodeEndDateFailed)
                                     {
                                         AddMessageActualWorkBeforeObsStartDate(task, startDate);
                                         AddMessageActualWorkAfterObsEndDate(task, endDate);

                                         return true;
                                     }
                                 }
                                 return false;
                             });
            // Mirror of the third delegate for a failed cut-off test. It uses the same three
            // mutually exclusive conditions and the same single messages.
            Deciders.Add(delegate(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
                             {
                                 var bcResults = result.NewBudgetCodeResults;
                                 var obsResults = result.NewObsResults;
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     result.CutOffDateTestFailed &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     !bcResults.CheckBcIsNotArchivedFailed &&
                                     obsResults.CheckObsHasRelationWithBcFailed)
                                 {
                                     AddMessageObsCodeIsNotAllowedToRegisterOnBudgetCode(task, newObs, newBudgetCode);
                                     return true;
                                 }
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     result.CutOffDateTestFailed &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     bcResults.CheckBcIsNotArchivedFailed)
                                 {
                                     AddMessageBcIsArchivedObs(task, newBudgetCode);
                                     return true;
                                 }
                                 if (hasEnterpriseResources && actualWork > 0 &&
                                     result.CutOffDateTestFailed &&
                                     obsResults.CheckObsIsNotArchivedFailed)
                                 {
                                     AddMessageObsIsArchived(task, newObs);
                                     return true;
                                 }
                                 return false;
                             });
            // Enterprise resources with zero or negative actual work. The cut-off test and the OBS
            // date flags are not read, so only the validity of the codes can produce a message.
            Deciders.Add(delegate(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
                             {
                                 var bcResults = result.NewBudgetCodeResults;
                                 var obsResults = result.NewObsResults;
                                 // An empty budget code is accepted silently: the delegate returns
                                 // true without adding a message.
                                 if (hasEnterpriseResources && actualWork <= 0 &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     bcResults.CheckBcIsNotEmptyFailed)
                                 {
                                     return true;
                                 }
                                 if (hasEnterpriseResources && actualWork <= 0 &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     !bcResults.CheckBcIsNotArchivedFailed)
                                 {
                                     // A valid budget code related to the OBS returns true with no
                                     // message; only a missing relation produces one.
                                     if (!obsResults.CheckObsHasRelationWithBcFailed)
                                         return true;

                                     AddMessageObsCodeIsNotAllowedToRegisterOnBudgetCode(task, newObs, newBudgetCode);
                                     return true;
                                 }
                                 if (hasEnterpriseResources && actualWork <= 0 &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     bcResults.CheckBcIsNotArchivedFailed)
                                 {
                                     AddMessageBcIsArchivedObs(task, newBudgetCode);
                                     return true;
                                 }
                                 // As in the positive-work cases, an archived OBS reports only its
                                 // own message, regardless of the budget code flags.
                                 if (hasEnterpriseResources && actualWork <= 0 &&
                                     obsResults.CheckObsIsNotArchivedFailed)
                                 {
                                     AddMessageObsIsArchived(task, newObs);
                                     return true;
                                 }
                                 // Returned when there are no enterprise resources or actual work
                                 // is positive; otherwise the four branches above cover every flag
                                 // combination.
                                 return false;
                             });

            // Tasks without enterprise resources. The four branches match the previous delegate's,
            // but neither actual work nor the cut-off test is read, so any amount of actual work
            // takes this path.
            Deciders.Add(delegate(BusinessEntities.BtawFlags.Results result, Task task, Boolean deleteAction, Boolean hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, Decimal actualWork, String newBudgetCode, String oldBudgetCode, String newObs, String oldObs)
                             {
                                 var bcResults = result.NewBudgetCodeResults;
                                 var obsResults = result.NewObsResults;
                                 // Example: with no enterprise resources, OBS not archived, and a
                                 // budget code that is valid and related, an actualWork of 12
                                 // reaches the second branch and returns true with no message.
                                 if (!hasEnterpriseResources &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     bcResults.CheckBcIsNotEmptyFailed)
                                 {
                                     return true;
                                 }
                                 if (!hasEnterpriseResources &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     !bcResults.CheckBcIsNotArchivedFailed)
                                 {
                                     if (!obsResults.CheckObsHasRelationWithBcFailed)
                                         return true;

                                     AddMessageObsCodeIsNotAllowedToRegisterOnBudgetCode(task, newObs, newBudgetCode);
                                     return true;
                                 }
                                 if (!hasEnterpriseResources &&
                                     !obsResults.CheckObsIsNotArchivedFailed &&
                                     !bcResults.CheckBcIsNotEmptyFailed &&
                                     bcResults.CheckBcIsNotArchivedFailed)
                                 {
                                     AddMessageBcIsArchivedObs(task, newBudgetCode);
                                     return true;
                                 }
                                 if (!hasEnterpriseResources &&
                                     obsResults.CheckObsIsNotArchivedFailed)
                                 {
                                     AddMessageObsIsArchived(task, newObs);
                                     return true;
                                 }
                                 // Returned whenever enterprise resources are present; without
                                 // them, the four branches above cover every flag combination.
                                 return false;
                             });
        }
    }
}
