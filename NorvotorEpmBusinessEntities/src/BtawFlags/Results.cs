/*
 * Aggregates the Obs and budget code failure flags for a new and an old value, plus two date test
 * outcomes. HasFailedTests is true when any part reports a failure. ApplyMasks produces a filtered
 * copy whose failure bits are kept only where the given masks have the matching check bit off.
 */
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.BtawFlags
{
    [DataContract]
    [KnownType(typeof(FlagsBase<ObsResults>))]
    [KnownType(typeof(FlagsBase<BudgetCodeResults>))]
    public class Results
    {
        /// <summary>
        /// Each result starts from its default all-bits-set pattern. A new Results therefore
        /// reports HasFailedTests as true until these fields are replaced or their bits cleared.
        /// </summary>
        private ObsResults _newObsResults = new ObsResults();

        [DataMember]
        public ObsResults NewObsResults
        {
            get { return _newObsResults; }
            set { _newObsResults = value; }
        }

        private ObsResults _oldObsResults = new ObsResults();

        [DataMember]
        public ObsResults OldObsResults
        {
            get { return _oldObsResults; }
            set { _oldObsResults = value; }
        }

        private BudgetCodeResults _newBudgetCodeResults = new BudgetCodeResults();

        [DataMember]
        public BudgetCodeResults NewBudgetCodeResults
        {
            get { return _newBudgetCodeResults; }
            set { _newBudgetCodeResults = value; }
        }

        private BudgetCodeResults _oldBudgetCodeResults = new BudgetCodeResults();

        [DataMember]
        public BudgetCodeResults OldBudgetCodeResults
        {
            get { return _oldBudgetCodeResults; }
            set { _oldBudgetCodeResults = value; }
        }

       [DataMember]
        public bool CutOffDateTestFailed = false;

       [DataMember]
       public bool ManagedPeriodsLimitDateTestFailed = false;

        public bool HasFailedTests
        {
            get
            {
                return NewObsResults.HasFailedTest || OldObsResults.HasFailedTest || NewBudgetCodeResults.HasFailedTest ||
                       OldBudgetCodeResults.HasFailedTest || CutOffDateTestFailed || ManagedPeriodsLimitDateTestFailed;
            }
        }

        /// <summary>
        /// Each mask is inverted before the AND, so a result bit survives only where the matching
        /// check bit is off. For example, ObsResults 0x7FFFFFFF with the default ObsChecks 0x3FF
        /// gives 0x7FFFFC00: bits 0 to 9 are cleared and every Obs failure property reads false.
        /// The two date flags are copied unchanged.
        /// </summary>
        public Results ApplyMasks(ObsChecks obsMask, BudgetCodeChecks bcMask)
        {
            return new Results
            {
                NewObsResults = NewObsResults.ApplyMask(~obsMask.ToInt()),
                OldObsResults = OldObsResults.ApplyMask(~obsMask.ToInt()),
                NewBudgetCodeResults = NewBudgetCodeResults.ApplyMask(~bcMask.ToInt()),
                OldBudgetCodeResults = OldBudgetCodeResults.ApplyMask(~bcMask.ToInt()),
                CutOffDateTestFailed = CutOffDateTestFailed,
                ManagedPeriodsLimitDateTestFailed = ManagedPeriodsLimitDateTestFailed
            };
        }
    }
}
