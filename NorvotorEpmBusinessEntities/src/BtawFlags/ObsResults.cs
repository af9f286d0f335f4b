/*
 * Holds failure bits for the Obs checks, one property per bit at the same positions as ObsChecks,
 * including the gap at bit 4. A set bit means that check failed. HasFailedTest summarizes the
 * bits, and Results keeps a new and an old instance that it masks with ObsChecks.
 */
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.BtawFlags
{
    [DataContract]
    [KnownType(typeof(FlagsBase<ObsResults>))]
    public class ObsResults : FlagsBase<ObsResults>
    {
        #region Map

        private const int CheckObsExistsFlag = 1 << 0;
        private const int CheckObsIsNotArchivedFlag = 1 << 1;
        private const int CheckCodeStartDateFlag = 1 << 2;
        private const int CheckCodeEndDateFlag = 1 << 3;
        private const int CheckObsHasRelationWithBcFlag = 1 << 5;
        private const int CheckObsIsNotEmptyFlag = 1 << 6;
        private const int CheckTaskWithObsCanBeDeletedFlag = 1 << 7;

        #endregion

        /// <summary>
        /// Starts with every non-sign bit set, so all failure properties read true and
        /// HasFailedTest is true until the checks clear their bits.
        /// </summary>
        public ObsResults() : base(0x7FFFFFFF)
        {
        }

        /// <summary>
        /// Takes a raw pattern as produced by ToInt; 0 means nothing failed.
        /// </summary>
        public ObsResults(int flags) : base(flags)
        {
        }

        public bool CheckObsExistsFailed
        {
            get { return GetFlag(CheckObsExistsFlag); }
            set { SetFlag(value, CheckObsExistsFlag); }
        }

        public bool CheckObsIsNotArchivedFailed
        {
            get { return GetFlag(CheckObsIsNotArchivedFlag); }
            set { SetFlag(value, CheckObsIsNotArchivedFlag); }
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

        public bool CheckObsHasRelationWithBcFailed
        {
            get { return GetFlag(CheckObsHasRelationWithBcFlag); }
            set { SetFlag(value, CheckObsHasRelationWithBcFlag); }
        }

        public bool CheckObsIsNotEmptyFailed
        {
            get { return GetFlag(CheckObsIsNotEmptyFlag); }
            set { SetFlag(value, CheckObsIsNotEmptyFlag); }
        }

        public bool CheckTaskWithObsCanBeDeletedFailed
        {
            get { return GetFlag(CheckTaskWithObsCanBeDeletedFlag); }
            set { SetFlag(value, CheckTaskWithObsCanBeDeletedFlag); }
        }

        /// <summary>
        /// Considers only bits 0 to 3 and 5 to 7. A pattern such as 0x10 or 0x100 yields false,
        /// while 0x20 yields true.
        /// </summary>
        public bool HasFailedTest
        {
            get
            {
                return CheckObsExistsFailed || CheckObsIsNotArchivedFailed || CheckCodeStartDateFailed || CheckCodeEndDateFailed 
                    || CheckObsHasRelationWithBcFailed || CheckObsIsNotEmptyFailed || CheckTaskWithObsCanBeDeletedFailed;
            }
        }
    }
}
