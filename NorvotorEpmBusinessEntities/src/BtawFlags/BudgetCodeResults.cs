/*
 * Records which budget code checks failed, one bit per check, at the same positions 0 to 7 as
 * BudgetCodeChecks. A set bit means that check failed. HasFailedTest ORs the eight failure
 * properties, and Results holds a new and an old instance and masks both with a BudgetCodeChecks
 * value.
 */
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.BtawFlags
{
    [DataContract]
    [KnownType(typeof(FlagsBase<BudgetCodeResults>))]
    public class BudgetCodeResults : FlagsBase<BudgetCodeResults>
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

        #endregion

        /// <summary>
        /// 0x7FFFFFFF sets every bit except the sign bit. A freshly built instance therefore
        /// reports every check as failed, and HasFailedTest stays true until bits are cleared.
        /// </summary>
        public BudgetCodeResults() : base(0x7FFFFFFF)
        {
        }

        /// <summary>
        /// Wraps a raw bit pattern; 0 means no failures.
        /// </summary>
        public BudgetCodeResults(int flags) : base(flags)
        {
        }

        public bool CheckBcExistsFailed
        {
            get { return GetFlag(CheckBcExistsFlag); }
            set { SetFlag(value, CheckBcExistsFlag); }
        }

        public bool CheckBcIsNotArchivedFailed
        {
            get { return GetFlag(CheckBcIsNotArchivedFlag); }
            set { SetFlag(value, CheckBcIsNotArchivedFlag); }
        }

        public bool CheckCodeStartDateFailed
        {
            get { return GetFlag(CheckCodeStartDateFlag); }
            set { SetFlag(value, CheckCodeStartDateFlag); }
        }

        public bool CheckCodeEndDateFailed
        {
            get { return GetFlag(CheckCodeEndDateFlag); }
            set { SetFlag(value, CheckCodeEndDateFlag); }
        }

        public bool CheckBcIsNotClosedFailed
        {
            get { return GetFlag(1 << 4); }
            set { SetFlag(value, 1 << 4); }
        }

        public bool CheckBcIsInRelationToObsFailed
        {
            get { return GetFlag(1 << 5); }
            set { SetFlag(value, 1 << 5); }
        }

        public bool CheckBcIsNotEmptyFailed
        {
            get { return GetFlag(1 << 6); }
            set { SetFlag(value, 1 << 6); }
        }

        public bool CheckTaskWithBcCanBeDeletedFailed
        {
            get { return GetFlag(1 << 7); }
            set { SetFlag(value, 1 << 7); }
        }

        /// <summary>
        /// Reads only bits 0 to 7 and ignores higher bits, even though the default constructor sets
        /// them. For example, flags 0x100 give false, while 0x01 gives true.
        /// </summary>
        public bool HasFailedTest
        {
            get
            {
                return CheckBcExistsFailed || CheckBcIsNotArchivedFailed || CheckCodeStartDateFailed || CheckCodeEndDateFailed || CheckBcIsNotClosedFailed || CheckBcIsInRelationToObsFailed || CheckBcIsNotEmptyFailed || CheckTaskWithBcCanBeDeletedFailed;
            }
        }
    }
}
