/*
 * Test doubles for the Common tests: an authentication provider that puts a principal on the
 * current thread, in-memory identity and code providers that count their reads, and a dictionary
 * cache. The user to sign in, the thread principal and the counters are shared state, which is why
 * the assembly attribute below turns off parallel test runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Nirvana.Common.Codes;
using Nirvana.Common.Security;
using Nirvana.Common.Security.Principal;
using Nirvana.Core.Caching;
using Nirvana.Core.Codes;
using Nirvana.Core.Globalization;
using Nirvana.Core.Process;
using Nirvana.Core.Security;
using Nirvana.Core.State;
using Nirvana.Core.Transactions;
using Xunit;
using IIdentity = Nirvana.Core.Security.Principal.IIdentity;
using CorePrincipal = Nirvana.Core.Security.Principal.Principal;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nirvana.Common.Tests
{

    /// <summary>Authenticates the user named in UserId through IdentityManager; registered in app.config.</summary>
    public class TestAuthenticationProvider : IAuthenticationProvider
    {
        /// <summary>
        /// Tests set this before Authenticate; it stays set for later tests.
        /// </summary>
        public static string UserId = "alice";
        /// <summary>
        /// With no CorePrincipal on the thread, for example after Logout, a principal over an empty
        /// Identity is returned, never null.
        /// </summary>
        public CorePrincipal CurrentUser { get { return Thread.CurrentPrincipal as CorePrincipal ?? new CorePrincipal(new Identity()); } }
        public bool IsAuthenticated { get { return CurrentUser.Identity.IsAuthenticated; } }
        public bool IsNewSession { get { return false; } }
        public string UserSessionKey { get { return "test"; } }
        /// <summary>
        /// Keeps an already authenticated principal, so a changed UserId takes effect only after
        /// Logout.
        /// </summary>
        public void Authenticate() { if (!IsAuthenticated) PreAuthenticate(); }
        /// <summary>
        /// Always replaces the thread principal with one for UserId, looked up through
        /// IdentityManager.
        /// </summary>
        public void PreAuthenticate() { Thread.CurrentPrincipal = new CorePrincipal(IdentityManager.GetIdentity(UserId)); }
        public void Logout() { Thread.CurrentPrincipal = null; }
        public ICredentials WebProxyCredentials(string domain) { throw new NotSupportedException(); }
    }

    /// <summary>Identities kept in memory: alice (User), bob (Administrator); counts the look-ups.</summary>
    public class MemoryIdentityProvider : IdentityProviderBase
    {
        public int Retrievals;
        /// <summary>
        /// Keys are lower case and look-ups lower the user id first, so BOB and bob both find
        /// Administrator.
        /// </summary>
        private static readonly Dictionary<string, string> Users = new Dictionary<string, string> { { "alice", "User" }, { "bob", "Administrator" } };

        protected override Identity RetrieveIdentity(string userId, string application, string system)
        {
            Retrievals++;
            string role;
            // An unknown user gives null.
            if (!Users.TryGetValue(userId.ToLowerInvariant(), out role)) return null;
            // The single role carries the application and system passed in.
            return Create(userId, new List<Role> { new Role(role, application, null, system) });
        }

        protected override ICollection<IIdentity> RetrieveIdentities(string roleName, string application, string system)
        {
            // Role names match exactly, case included; these identities carry no roles.
            return Users.Where(u => u.Value == roleName).Select(u => (IIdentity)Create(u.Key, null)).ToList();
        }

        private static Identity Create(string userId, List<Role> roles)
        {
            return new Identity(userId, userId, "Test", userId + " Test", "C1", "C1", "C1", userId, userId + "@example.org",
                                "1", "1", "E", "000", "", "A", "", roles);
        }
    }

    /// <summary>Codes kept in memory, with the filtering rules of CodeProviderBase; registered in app.config.</summary>
    public class MemoryCodeProvider : CodeProviderBase
    {
        /// <summary>
        /// Counts calls of both protected GetCodeValues overloads.
        /// </summary>
        public int Reads;
        /// <summary>
        /// BE runs from a year ago to a year ahead; XX ended yesterday, so filters on active values
        /// drop it. The dates are fixed when the class is first used.
        /// </summary>
        public static readonly List<ICodeValue> Values = new List<ICodeValue>
        {
            new CodeValue { CodeId = 1, Value = "BE", StartDate = DateTime.Today.AddYears(-1), EndDate = DateTime.Today.AddYears(1) },
            new CodeValue { CodeId = 1, Value = "XX", StartDate = DateTime.Today.AddYears(-2), EndDate = DateTime.Today.AddDays(-1) },
        };

        public override ICollection<ICode> GetCodes(ISession session) { return new List<ICode>(); }
        /// <summary>
        /// Country returns the shared static list itself; any other type gives a new empty list.
        /// </summary>
        protected override ICollection<ICodeValue> GetCodeValues(string typeName, ISession session) { Reads++; return typeName == "Country" ? Values : new List<ICodeValue>(); }
        protected override ICollection<ICodeValue> GetCodeValues(int codeId, ISession session) { Reads++; return Values.Where(v => v.CodeId == codeId).ToList(); }
        public override void SaveCode(ICode code, ISession session) { throw new NotSupportedException(); }
        public override void SaveCodeValues(ICollection<ICodeValue> codeValues, ISession session) { throw new NotSupportedException(); }
        public override ICode CreateCode() { throw new NotSupportedException(); }
        public override ICodeValue CreateCodeValue(int codeId) { return new CodeValue { CodeId = codeId }; }
        public override void DeleteCode(ICode code, ISession session) { throw new NotSupportedException(); }
        public override void DeleteCodeValue(ICodeValue codeValue, ISession session) { throw new NotSupportedException(); }
    }

    public class CodeValue : ICodeValue
    {
        public int Id { get; set; }
        public int CodeId { get; set; }
        public string Value { get; set; }
        public int Rank { get; set; }
        public bool IsDefault { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// No translation: DisplayValue is always null.
        /// </summary>
        public ITranslatable DisplayValue { get { return null; } }
    }

    /// <summary>A cache kept in a dictionary.</summary>
    public class MemoryCache : ICache
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();
        /// <summary>
        /// Expirations are ignored; an existing key is overwritten and the stored value returned.
        /// </summary>
        public object Add(string key, object value, TimeSpan? absoluteExpiration, TimeSpan? slidingExpiration) { return _items[key] = value; }
        public object Add(string key, object value) { return _items[key] = value; }
        public object Get(string key) { object value; return _items.TryGetValue(key, out value) ? value : null; }
        /// <summary>
        /// func runs only on a miss and its result is stored; a key stored with null counts as a
        /// hit.
        /// </summary>
        public T Get<T>(string key, Func<T> func) { return _items.ContainsKey(key) ? (T)_items[key] : (T)Add(key, func()); }
    }
}
