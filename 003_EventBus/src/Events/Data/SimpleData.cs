/*
 * Payload type with no members, used for events that carry no data.
 */
namespace EventBus.Events.Data
{
    public class SimpleData
    {
    }
}
