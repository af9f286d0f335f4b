/*
 * Stores switches for the budget code checks as bits of one int through FlagsBase, with one bool
 * property per bit. Each getter tests its bit and each setter sets or clears it, so the whole set
 * can travel as a single number through ToInt and the int constructor. Results.ApplyMasks uses
 * this value as a mask over BudgetCodeResults; the two classes share bit positions 0 to 7.
 */
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.BtawFlags
{
    [DataContract]
    [KnownType(typeof(FlagsBase<BudgetCodeChecks>))]
    public class BudgetCodeChecks : FlagsBase<BudgetCodeChecks>
    {
        #region Map

        private const int CheckBcExistsFlag = 1 << 0;
        private const int CheckBcIsNotArchivedFlag = 1 << 1;
        private const int CheckCodeStartDateFlag = 1 << 2;
        private const int CheckCodeEndDateFlag = 1 << 3;
        private const int CheckBcIsNotClosedFlag = 1 << 4;
        private const int CheckBcIsInRelationToObsFlag = 1 << 5;
        private const int CheckBcIsNotEmptyFlag = 1 << 6;
        private const int CheckTaskWithBcCanBeDeletedFlag = 1 << 7;
        private const int CheckTaskWithOldBcCanBeDeletedFlag = 1 << 8;

        #endregion

        /// <summary>
        /// 0x3FF is 1023, which sets bits 0 through 9. Only bits 0 to 8 have properties here, so
        /// bit 9 is set but no property reads it.
        /// </summary>
        public BudgetCodeChecks() : base(0x3FF)
        {
            // applies 2^10 -1 , equal to all Checks performed
        }

        /// <summary>
        /// Takes a raw bit pattern as is, for example one earlier returned by ToInt. Passing 0
        /// turns every check off.
        /// </summary>
        public BudgetCodeChecks(int flags) : base(flags)
        {
        }

        public bool CheckBcExists
        {
            get { return GetFlag(CheckBcExistsFlag); }
            set { SetFlag(value, CheckBcExistsFlag); }
        }

        public bool CheckBcIsNotArchived
        {
            get { return GetFlag(CheckBcIsNotArchivedFlag); }
            set { SetFlag(value, CheckBcIsNotArchivedFlag); }
        }

        public bool CheckCodeStartDate
        {
            get { return GetFlag(CheckCodeStartDateFlag); }
            set { SetFlag(value, CheckCodeStartDateFlag); }
        }

        public bool CheckCodeEndDate
        {
            get { return GetFlag(CheckCodeEndDateFlag); }
            set { SetFlag(value, CheckCodeEndDateFlag); }
        }

        public bool CheckBcIsNotClosed
        {
            // Bit 4 here lines up with CheckBcIsNotClosedFailed in BudgetCodeResults, and
            // Results.ApplyMasks relies on that pairing when it masks one with the other. The
            // literals in this and the following properties must stay at the same positions.
            get { return GetFlag(1 << 4); }
            set { SetFlag(value, 1 << 4); }
        }

        public bool CheckBcIsInRelationToObs
        {
            get { return GetFlag(1 << 5); }
            set { SetFlag(value, 1 << 5); }
        }

        public bool CheckBcIsNotEmpty
        {
            get { return GetFlag(1 << 6); }
            set { SetFlag(value, 1 << 6); }
        }

        public bool CheckTaskWithBcCanBeDeleted
        {
            get { return GetFlag(1 << 7); }
            set { SetFlag(value, 1 << 7); }
        }

        /// <summary>
        /// Bit 8 has no matching property in BudgetCodeResults, so toggling it never changes
        /// HasFailedTest after masking.
        /// </summary>
        public bool CheckTaskWithOldBcCanBeDeleted
        {
            get { return GetFlag(1 << 8); }
            set { SetFlag(value, 1 << 8); }
        }
    }
}
