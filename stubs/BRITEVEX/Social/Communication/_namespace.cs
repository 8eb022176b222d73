// Stand-in for the namespace BRITEVEX.Social.Communication, which 125/FtueReferralReward's share command imports; none of its members are used.
namespace BRITEVEX.Social.Communication
{
}
