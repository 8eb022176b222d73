// Stand-in for the framework's bet info contract (BRITEVEX.EventBusExtensions.BetInfo.IBetInfoDto): a machine's current bet.
namespace BRITEVEX.EventBusExtensions.BetInfo
{
    public interface IBetInfoDto
    {
        double GetFullTotalBet();
    }
}
