using Prism.Events;

namespace MineTra.BimTreeCore.Persistance
{
    /// <summary>
    /// Creates the tree's setting repositories; they announce changes through the event aggregator.
    /// </summary>
    public class BimTreeSettingRepositoryFactory : IBimTreeSettingRepositoryFactory
    {
        public BimTreeSettingRepositoryFactory(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        public IEventAggregator EventAggregator { get; }
    }
}
