// Stand-in for Microsoft.Web.Services3 (WSE 3.0): policies and their assertions.
using System.Collections.ObjectModel;

namespace Microsoft.Web.Services3.Design
{
    public abstract class PolicyAssertion
    {
    }

    /// <summary>
    /// Empty here, while WSE's policy assertions build the message filters that add the token; in
    /// this stub WebServicesClientProtocol only checks that one is in the policy.
    /// </summary>
    public class UsernameOverTransportAssertion : PolicyAssertion
    {
    }

    public class Policy
    {
        public Policy()
        {
            Assertions = new Collection<PolicyAssertion>();
        }

        public Collection<PolicyAssertion> Assertions { get; private set; }
    }
}
