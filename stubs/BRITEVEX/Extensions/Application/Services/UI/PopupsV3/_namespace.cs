// Stand-in for the BRITEVEX.Extensions.Application.Services.UI.PopupsV3 namespace, which 125/FeatureOffer's double offer popup imports; no type of it is used there.
namespace BRITEVEX.Extensions.Application.Services.UI.PopupsV3
{
}
