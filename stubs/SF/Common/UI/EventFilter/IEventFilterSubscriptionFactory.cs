// Stand-in for the framework's scene event filter factory contract (SF.Common.UI.EventFilter.IEventFilterSubscriptionFactory).
namespace SF.Common.UI.EventFilter
{
    public interface IEventFilterSubscriptionFactory
    {
        IEventFilterSubscriber Create();
    }
}
