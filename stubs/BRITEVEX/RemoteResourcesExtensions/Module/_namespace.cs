// Stand-in for the BRITEVEX.RemoteResourcesExtensions.Module namespace, which 082's LanguageSelectorBuilder imports; no type of it is used there.
namespace BRITEVEX.RemoteResourcesExtensions.Module
{
}
