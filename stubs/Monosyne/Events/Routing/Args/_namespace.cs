// The Monosyne.Events.Routing.Args namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace Monosyne.Events.Routing.Args
{
}
