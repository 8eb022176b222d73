namespace BRITEVEX.Machines.Slots.Components.Utils.EventBus
{
    /// <summary>
    /// For sending an event by event bus.
    /// </summary>
    public enum EventBusType
    {
        /// <summary>
        /// Simple payload kinds first, then value types, so the receiver knows how to read the
        /// payload.
        /// </summary>
        SimpleData,
        Object,
        Serializable,

        Integer,
        String,
        Boolean,
        Double
    }
}
