namespace Nirvana.Core.Common

{
    /// <summary>
    /// Specifies methods for cloning an object.
    /// </summary>
    /// <typeparam name="T">the type of object</typeparam>
    public interface ICloneable<T>
    {

        /// <summary>
        /// Returns a clone of the object.
        /// </summary>
        /// <returns>a clone of the object.</returns>
        T Clone();
    }
}
