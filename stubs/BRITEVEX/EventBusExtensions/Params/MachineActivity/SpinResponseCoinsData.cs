// Stand-in for the framework's spin coins event (BRITEVEX.EventBusExtensions.Params.MachineActivity.SpinResponseCoinsData),
// which a slot publishes on "BRITEVEX.Machines:MachinesActivity"/"SpinResponseCoinsReceived": what a spin won and
// what it bet in all.
namespace BRITEVEX.EventBusExtensions.Params.MachineActivity
{
    public class SpinResponseCoinsData
    {
        public SpinResponseCoinsData(double winAmount, double totalBet)
        {
            WinAmount = winAmount;
            TotalBet = totalBet;
        }

        public double WinAmount { get; }

        public double TotalBet { get; }
    }
}
