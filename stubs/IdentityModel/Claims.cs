// Stand-in for Windows Identity Foundation's claims: a claims identity and principal with their
// claims, as SharePoint's claims sign-in hands them to the page.
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

namespace Microsoft.IdentityModel.Claims
{
    public class Claim
    {
        public Claim(string claimType, string value, string valueType)
        {
            ClaimType = claimType;
            Value = value;
            ValueType = valueType;
        }

        public string ClaimType { get; private set; }

        public string Value { get; private set; }

        public string ValueType { get; private set; }
    }

    public class ClaimsIdentity : IIdentity
    {
        public const string NameClaimType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name";

        public ClaimsIdentity(IEnumerable<Claim> claims, string authenticationType)
        {
            Claims = claims.ToList();
            AuthenticationType = authenticationType;
        }

        public IList<Claim> Claims { get; private set; }

        public string AuthenticationType { get; private set; }

        public bool IsAuthenticated { get { return !string.IsNullOrEmpty(AuthenticationType); } }

        public string Name
        {
            get { return Claims.Where(c => c.ClaimType == NameClaimType).Select(c => c.Value).FirstOrDefault(); }
        }
    }

    public class ClaimsPrincipal : IPrincipal
    {
        public ClaimsPrincipal(ClaimsIdentity identity)
        {
            Identity = identity;
        }

        public IIdentity Identity { get; private set; }

        /// <summary>
        /// Always false, whatever role claims the identity holds; WIF's ClaimsPrincipal checks its
        /// identities' role claims.
        /// </summary>
        public bool IsInRole(string role)
        {
            return false;
        }
    }
}

namespace Microsoft.IdentityModel.Tokens
{
    // The parts import this namespace and call nothing of it.
    public class SecurityTokenHandler
    {
    }
}
