/*
 * Provides generic bit-flag storage for the check and result classes. One int holds all the flags,
 * subclasses map bool properties onto single bits, and ApplyMask returns a new T holding the ANDed
 * bits.
 */
using System.Runtime.Serialization;

namespace Norvotor.Epm.BusinessEntities.BtawFlags
{
    [DataContract]
    public abstract class FlagsBase<T> where T: FlagsBase<T>, new()
    {
        private const int FirstBitMask = 1;

        [DataMember] 
        protected int CheckFlags;

        protected FlagsBase()
        {
            CheckFlags = 0;
        }

        protected FlagsBase(int flags)
        {
            CheckFlags = flags;
        }

        /// <summary>
        /// Builds the copy through T's parameterless constructor and then overwrites that
        /// constructor's default bits. The original instance is left unchanged.
        /// </summary>
        public T ApplyMask(int mask)
        {
            T masked = new T();
            masked.CheckFlags = CheckFlags & mask;
            return masked;
        }

        public int ToInt()
        {
            return CheckFlags;
        }

        protected void SetFlag(bool on, int flag)
        {
            if (on)
                CheckFlags |= flag;
            else
                CheckFlags &= ~flag;
        }

        protected bool GetFlag(int flag)
        {
            return (CheckFlags & flag) > 0;
        }
    }
}
