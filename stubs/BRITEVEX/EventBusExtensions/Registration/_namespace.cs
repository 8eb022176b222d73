// Stand-in for the namespace BRITEVEX.EventBusExtensions.Registration, which 125/FtueReferralReward's module imports; none of its members are used.
namespace BRITEVEX.EventBusExtensions.Registration
{
}
