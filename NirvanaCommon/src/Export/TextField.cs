using System;

namespace Nirvana.Common.Export
{
    /// <summary>
    /// Defines a text field
    /// </summary>
    public class TextField
    {
        /// <summary>
        /// Get/Set the name of the field
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Get/Set the length of the field (this is really only relevant for fixed size files)
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Get/Set the format in which the object will be written
        /// </summary>
        public string FormatTemplate { get; set; }

        /// <summary>
        /// Get/Set alignment (this is relevant only for fixed size format) Default is left
        /// </summary>
        public FieldAlignment Alignment { get; set; }

        /// <summary>
        /// Gets/Sets an optional transformation to perform when writing data
        /// represented by this field
        /// </summary>
        public Func<object, object> Transformation { get; set; }


        /// <summary>
        /// Alignment defaults to Left. Length only matters for fixed-length output.
        /// </summary>
        public TextField(string name, int length)
        {
            Name = name;
            Length = length;
            Alignment = FieldAlignment.Left;
        }

        /// <summary>
        /// Length is 0, which suits delimited files where widths are not used.
        /// </summary>
        public TextField(string name) : this(name,0)
        {
            
        }
    }

    /// <summary>
    /// Reference to a cashed field so that the index
    /// and format to be applied can be derived from it
    /// </summary>
    internal class CachedField
    {
        public CachedField(TextField field)
        {
            Field = field;
        }

        /// <summary>
        /// Ordinal and FormatString start unset (0 and null) and must be assigned after
        /// construction.
        /// </summary>
        public int Ordinal { get; set; }


        public string FormatString { get; set; }

        public TextField Field { get; private set; }
    }

}
