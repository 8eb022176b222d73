// Stand-in for the maker's Core.Misc namespace: 125/WhoWantsToBeAMillionaire's configuration imports it and uses nothing
// of it; the namespace is declared so that the using line compiles.
namespace Core.Misc
{
}
