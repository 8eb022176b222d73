// Stand-in for the BRITEVEX.FeatureOffer.API.Models namespace, which 094's puzzle card game imports; no type of it is used there.
namespace BRITEVEX.FeatureOffer.API.Models
{
}
