// Stand-in for the BRITEVEX.RemoteResourcesExtensions.Repository namespace, which 130's TutorialModule imports; no type of it is used there.
namespace BRITEVEX.RemoteResourcesExtensions.Repository
{
}
