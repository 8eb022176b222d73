// Stand-in for the namespace BRITEVEX.RemoteResourcesExtensions.Resources, which 042 (the arena assets loading) imports; no type of it is used there.
namespace BRITEVEX.RemoteResourcesExtensions.Resources
{
}
