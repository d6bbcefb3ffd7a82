// Stand-in for the Prism library's event aggregator (namespace Prism.Events): called members only.
namespace Prism.Events
{
    /// <summary>
    /// Shares events between loosely coupled parts.
    /// </summary>
    public interface IEventAggregator
    {
    }

    /// <summary>
    /// The default event aggregator.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
    }
}
