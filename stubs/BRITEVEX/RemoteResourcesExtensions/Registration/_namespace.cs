// Stand-in for the BRITEVEX.RemoteResourcesExtensions.Registration namespace, which 130's TutorialModule imports; no type of it is used there.
namespace BRITEVEX.RemoteResourcesExtensions.Registration
{
}
