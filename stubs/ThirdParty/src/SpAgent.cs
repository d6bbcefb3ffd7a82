// Stand-in for the licence client agent (namespace Sp.Agent). No licence is ever held: the stores
// are empty and nothing can be acquired.
using System;
using System.Collections.Generic;
using System.Linq;
using Sp.Agent.Execution;

namespace Sp.Agent
{
    /// <summary>
    /// Entry point of the licence agent: the local licence stores and the distributed licence
    /// requests.
    /// </summary>
    public static class SpAgent
    {
        public static AgentConfiguration Configuration { get; } = new AgentConfiguration();
        public static DistributedLicensing Distributed { get; } = new DistributedLicensing();
    }

    /// <summary>
    /// The licence stores. They are always present and always empty.
    /// </summary>
    public class AgentConfiguration
    {
        public void VerifyStoresInitialized()
        {
        }
    }

    /// <summary>
    /// Distributed licences. No feature set is available, so the selector is offered an empty
    /// list, and choosing any feature refuses.
    /// </summary>
    public class DistributedLicensing
    {
        public void Acquire(Func<IEnumerable<IEnumerable<string>>, IEnumerable<string>> selectFeatures)
        {
            var chosen = (selectFeatures?.Invoke(new IEnumerable<string>[0]) ?? new string[0]).ToArray();
            if (chosen.Length > 0)
                throw new NotLicensedException("No licence is available for the features " + string.Join(", ", chosen) + ".");
        }
    }
}
