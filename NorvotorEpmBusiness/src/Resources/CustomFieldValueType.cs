/*
 * Holds one custom field's metadata: unique and numeric IDs, name, a byte type code and an
 * optional lookup table UID. The first constructor stores the byte code as given, and the second
 * derives it from an EPSITypeHelper value.
 */
using System;

namespace Norvotor.Epm.Business.Resources
{
    public class CustomFieldValueType
    {
        public Guid MD_PROP_UID { get; set; }

        public int MD_PROP_ID { get; set; }

        public string MD_PROP_NAME { get; set; }

        public byte MD_PROP_TYPE_ENUM { get; set; }

        public Guid? MD_LOOKUP_TABLE_UID { get; set; }

        public CustomFieldValueType(Guid md_prop_uid, int md_prop_id, string md_prop_name, byte md_prop_type_enum, Guid? md_lookup_table_uid)
        {
            MD_PROP_UID = md_prop_uid;
            MD_PROP_ID = md_prop_id;
            MD_PROP_NAME = md_prop_name;
            MD_PROP_TYPE_ENUM = md_prop_type_enum;
            MD_LOOKUP_TABLE_UID = md_lookup_table_uid;
        }

        /// <summary>
        /// Turns the helper type into the byte stored in MD_PROP_TYPE_ENUM: tDate gives 4, tDecimal
        /// 15, tString 21 and tBool 17. The other fields are assigned as in the first constructor.
        /// </summary>
        public CustomFieldValueType(Guid md_prop_uid, int md_prop_id, string md_prop_name, EPSITypeHelper psiType, Guid? md_lookup_table_uid)
        {
            byte type;

            switch (psiType)
            {
                case EPSITypeHelper.tDate:
                    type = 4;
                    break;
                case EPSITypeHelper.tDecimal:
                    type = 15;
                    break;
                case EPSITypeHelper.tString:
                    type = 21;
                    break;
                case EPSITypeHelper.tBool:
                    type = 17;
                    break;
                default:
                    // Any other EPSITypeHelper value stops construction, so no object exists with
                    // an unmapped type code.
                    throw new Exception("Unknown Type Exception in CustomFieldValueType method.");
            }

            MD_PROP_UID = md_prop_uid;
            MD_PROP_ID = md_prop_id;
            MD_PROP_NAME = md_prop_name;
            MD_PROP_TYPE_ENUM = type;
            MD_LOOKUP_TABLE_UID = md_lookup_table_uid;
        }
    }
}
