// The BRITEVEX.TimeChallenges.API.ModelDeserializers namespace, which 125/Auctions imports; no type of it is used in the build.
namespace BRITEVEX.TimeChallenges.API.ModelDeserializers
{
}
