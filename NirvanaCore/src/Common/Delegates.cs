/*
 * Delegate types that supply custom equality and hash-code logic for a type.
 */
namespace Nirvana.Core.Common
{
    public delegate bool Equality<T>(T x, T y);

    public delegate int HashCodeGenerator<T>(T obj);

}
