// Stand-in for the code-protection runtime of the licence client (namespace
// Slps.Engine.Execution.Internal). It always refuses: every protected call throws the
// not-licensed exception. Nothing passes it.
using System;
using Sp.Agent.Execution;

namespace Slps.Engine.Execution.Internal
{
    /// <summary>
    /// Runs protected methods. No licence is held, so every call is refused.
    /// </summary>
    public static class ExecutionServices
    {
        public static object ExecuteMethod(object instance, string featureId, string permutationId, object[] arguments, Type[] typeArguments, Type[] methodTypeArguments)
        {
            throw new NotLicensedException("The feature " + featureId + " is not licensed.");
        }
    }
}
