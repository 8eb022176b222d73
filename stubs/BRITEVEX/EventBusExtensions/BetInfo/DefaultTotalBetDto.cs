// Stand-in for the framework's bet info message (BRITEVEX.EventBusExtensions.BetInfo.DefaultTotalBetDto): the total bet
// a machine publishes on "BRITEVEX.Machines:MachinesActivity"/"BetInfoUpdated".
namespace BRITEVEX.EventBusExtensions.BetInfo
{
    public class DefaultTotalBetDto : IBetInfoDto
    {
        private readonly double _totalBet;

        public DefaultTotalBetDto(double totalBet)
        {
            _totalBet = totalBet;
        }

        public double GetFullTotalBet() => _totalBet;
    }
}
