// Stand-in for the licence client's refusal exception (namespace Sp.Agent.Execution).
using System;

namespace Sp.Agent.Execution
{
    /// <summary>
    /// Thrown by a protected call when the licence for its feature is not held.
    /// </summary>
    [Serializable]
    public class NotLicensedException : Exception
    {
        public NotLicensedException(string message)
            : base(message)
        {
        }
    }
}
