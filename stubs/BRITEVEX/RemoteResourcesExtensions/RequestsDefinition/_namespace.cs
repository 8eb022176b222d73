// Stand-in for the namespace BRITEVEX.RemoteResourcesExtensions.RequestsDefinition, which 125/FeatureInfo's video presenter imports; none of its members are used.
namespace BRITEVEX.RemoteResourcesExtensions.RequestsDefinition
{
}
