// Stand-in for the EventBus.Query.Publish.Publisher namespace, which 125/SlotoStore's root controller imports; no type of it is used there.
namespace EventBus.Query.Publish.Publisher
{
}
