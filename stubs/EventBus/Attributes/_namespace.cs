// Stand-in for the namespace EventBus.Attributes, which 125/SelfTest imports; none of its members are used.
namespace EventBus.Attributes
{
}
