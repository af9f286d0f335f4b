/*
 * Forwards Identity and IsInRole to a principal passed in at construction, so role checks and the
 * identity behave exactly as the wrapped principal's. The wrapper itself carries no Serializable
 * attribute and holds only a reference to the wrapped principal.
 */
#region References

using System.Security.Principal;

#endregion References

namespace Nirvana.Web.HttpModules
{
    #region NotSerializablePrincipal

    public class NotSerializablePrincipal : IPrincipal
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor and read on every member call.
        /// </summary>
        private readonly IPrincipal _serializablePrincipal;

        #endregion Fields

        #region Constructors

        public NotSerializablePrincipal(IPrincipal serializablePrincipal)
        {
            _serializablePrincipal = serializablePrincipal;
        }

        #endregion Constructors

        #region Properties

        public IIdentity Identity
        {
            get { return _serializablePrincipal.Identity; }
        }

        #endregion Properties

        #region Methods

        public bool IsInRole(string role)
        {
            return _serializablePrincipal.IsInRole(role);
        }

        #endregion Methods
    }

    #endregion NotSerializablePrincipal
}
