// Stand-in for the EventBus.Contracts.Bag namespace, which 082's language commands imports; no type of it is used there.
namespace EventBus.Contracts.Bag
{
}
