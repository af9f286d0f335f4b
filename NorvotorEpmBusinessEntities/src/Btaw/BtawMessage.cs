/*
 * Holds a message text and a BtawActionLevel, plus a read-only Type name derived from that level.
 */
using System.Runtime.Serialization;

using Norvotor.Epm.Common.Enumerables.Btaw;

namespace Norvotor.Epm.BusinessEntities.Btaw
{
    [DataContract]
    public class BtawMessage
    {
        /// <summary>
        /// Defaults to the Info level with empty text, so a freshly built instance has a non-null
        /// Message and Type reads "Info".
        /// </summary>
        public BtawMessage()
        {
            Level = BtawActionLevel.Info;
            Message = string.Empty;
        }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public BtawActionLevel Level { get; set; }

        /// <summary>
        /// Not a DataMember, so it is computed from Level rather than serialized. Any level outside
        /// the four listed cases also maps to "Info".
        /// </summary>
        public string Type 
        {
            get
            {
                switch (Level)
                {
                    case BtawActionLevel.Disabled:
                        return "Disabled";
                    case BtawActionLevel.Info:
                        return "Info";
                    case BtawActionLevel.Warning:
                        return "Warning";
                    case BtawActionLevel.Blocking:
                        return "Blocking";
                    default:
                        return "Info";
                }
            }
        }
    }
}
