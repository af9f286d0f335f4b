using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Nirvana.Windows.Forms.Controls
{
    /// <summary>
    /// I wrap the standard converter for the TextBoxAutoCompleteSource
    /// enumeration so that its standard values are a subset of what
    /// the standard converter provides. The TextBoxAutoCompleteSource.ListItems
    /// is deliberately omitted since this control does not support it.
    /// </summary>
    internal class TextBoxAutoCompleteSourceConverter : EnumConverter
    {
        public TextBoxAutoCompleteSourceConverter(Type type) : base(type) { }

        /// <summary>
        /// Returns a new collection each call and leaves the base collection unchanged.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection coll = base.GetStandardValues(context);
            ArrayList arrayList = new ArrayList();
            int length = coll.Count;
            for (int i = 0; i < length; ++i)
            {
                // Matches by name, so every value whose text is ListItems is dropped and the rest
                // keep the base converter's order.
                if (!coll[i].ToString().Equals("ListItems"))
                {
                    arrayList.Add(coll[i]);
                }
            }
            return new TypeConverter.StandardValuesCollection(arrayList);
        }
    }
}
