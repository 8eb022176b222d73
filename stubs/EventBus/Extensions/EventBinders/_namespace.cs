// Stand-in for the EventBus.Extensions.EventBinders namespace, which 124's command binders import; no type of it is used there.
namespace EventBus.Extensions.EventBinders
{
}
