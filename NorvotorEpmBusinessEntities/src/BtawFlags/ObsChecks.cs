/*
 * Stores switches for the Obs checks as bits through FlagsBase, with each property reading or
 * writing one bit. The positions match ObsResults, so Results.ApplyMasks can use the int from
 * ToInt as a mask over both the new and the old Obs results.
 */
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.BtawFlags
{

    [DataContract]
    [KnownType(typeof(FlagsBase<ObsChecks>))]
    public class ObsChecks : FlagsBase<ObsChecks>
    {
        #region Map
        /// <summary>
        /// The positions skip bit 4: no property maps it, yet the default constructor sets it, and
        /// it passes through ToInt and ApplyMask unchanged.
        /// </summary>
        private const int CheckObsExistsFlag = 1 << 0;
        private const int CheckObsIsNotArchivedFlag = 1 << 1;
        private const int CheckCodeStartDateFlag = 1 << 2;
        private const int CheckCodeEndDateFlag = 1 << 3;
        private const int CheckObsHasRelationWithBcFlag = 1 << 5;
        private const int CheckObsIsNotEmptyFlag = 1 << 6;
        private const int CheckTaskWithObsCanBeDeletedFlag = 1 << 7;

        #endregion

        /// <summary>
        /// 0x3FF sets bits 0 to 9. That covers the seven mapped bits and also bits 4, 8 and 9,
        /// which have no property.
        /// </summary>
        public ObsChecks() : base(0x3FF)
        {
            // applies 2^10 -1 , equal to all Checks performed
        }

        /// <summary>
        /// Accepts a raw pattern, such as a stored ToInt value; 0 disables every check.
        /// </summary>
        public ObsChecks(int flags) : base(flags)
        {
        }

        public bool CheckObsExists
        {
            get { return GetFlag(CheckObsExistsFlag); }
            set { SetFlag(value, CheckObsExistsFlag); }
        }

        public bool CheckObsIsNotArchived
        {
            get { return GetFlag(CheckObsIsNotArchivedFlag); }
            set { SetFlag(value, CheckObsIsNotArchivedFlag); }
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

        public bool CheckObsHasRelationWithBc
        {
            get { return GetFlag(CheckObsHasRelationWithBcFlag); }
            set { SetFlag(value, CheckObsHasRelationWithBcFlag); }
        }

        public bool CheckObsIsNotEmpty
        {
            get { return GetFlag(CheckObsIsNotEmptyFlag); }
            set { SetFlag(value, CheckObsIsNotEmptyFlag); }
        }

        public bool CheckTaskWithObsCanBeDeleted
        {
            get { return GetFlag(CheckTaskWithObsCanBeDeletedFlag); }
            set { SetFlag(value, CheckTaskWithObsCanBeDeletedFlag); }
        }
    }
}
