namespace Nirvana.Core.DataAnnotations
{
    using System;

    /// <summary>
    /// Base attribute concrete class for custom attributes in Nirvana DataAnnotations namespace.
    /// </summary>
    public class AnnotationAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationAttribute"/> class.
        /// </summary>
        public AnnotationAttribute()
        {
        }
    }

    /// <summary>
    /// Specifies the minimum and maximum length of characters that are allowed in a data field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public class StringLengthAttribute : AnnotationAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StringLengthAttribute"/> class.
        /// </summary>
        /// <param name="maximumLength">The maximum length.</param>
        public StringLengthAttribute(int maximumLength)
        {
            // Only a maximum is stored and it is taken as given. There is no minimum and no check
            // against zero or negative values.
            this.MaximumLength = maximumLength;
        }

        /// <summary>
        /// Gets or sets the MaximumLength property.
        /// </summary>
        /// <value>An integer value that represents the maximum length.</value>
        public int MaximumLength { get; set; }
    }
}
