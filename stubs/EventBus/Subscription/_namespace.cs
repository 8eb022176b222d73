// Stand-in for the EventBus.Subscription namespace, which 122's board reward controller imports; no type of it is used there.
namespace EventBus.Subscription
{
}
