// Stand-in for the namespace EventBus.Extensions.Bootstrap, which 125/ShinyChallenge's bootstrapper imports; no type of it is used there.
namespace EventBus.Extensions.Bootstrap
{
}
