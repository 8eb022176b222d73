// Stand-in for the namespace BRITEVEX.Images.Api: 114's WOSAdditionalRewardModel import it and use nothing of it; declared so that the using line compiles.
namespace BRITEVEX.Images.Api
{
}
