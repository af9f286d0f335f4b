namespace Nirvana.Core.Codes
{
    /// <summary>
    /// The code service: the code provider's operations offered as a service.
    /// </summary>
    public interface ICodeService : ICodeProvider, INirvanaService
    {
    }
}
