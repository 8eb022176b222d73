// Stand-in for the BRITEVEX.Extensions.Application.UI.Content namespace, which 125/FeatureOffer's double offer popup imports; no type of it is used there.
namespace BRITEVEX.Extensions.Application.UI.Content
{
}
