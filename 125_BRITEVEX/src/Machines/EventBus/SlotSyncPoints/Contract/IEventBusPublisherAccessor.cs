namespace BRITEVEX.Machines.EventBus.SlotSyncPoints.Contract
{
    /// <summary>
    /// Gives out the event bus publisher on demand instead of holding it.
    /// </summary>
    public interface IEventBusPublisherAccessor
    {
       /// <summary>
       /// Written with global:: because BRITEVEX.Machines.EventBus would otherwise shadow the root
       /// EventBus namespace.
       /// </summary>
       global::EventBus.IEventBusPublisher GetPublisher();
    }
}
