// Stand-in for the framework's spin response data that the machines publish ("BRITEVEX.Machines:MachinesActivity" /
// "SpinResponseDataUpdated") once a spin's answer is in: what the spin brought.
namespace BRITEVEX.EventBusExtensions.Slots
{
    public class SpinResponseResultData
    {
        public SpinResponseResultData()
        {
        }

        public SpinResponseResultData(bool isFreeSpin, bool isBonus, bool isFeatureJackpot, bool isMachineJackpot, bool isProgressiveFinished)
        {
            IsFreeSpin = isFreeSpin;
            IsBonus = isBonus;
            IsFeatureJackpot = isFeatureJackpot;
            IsMachineJackpot = isMachineJackpot;
            IsProgressiveFinished = isProgressiveFinished;
        }

        /// <summary>Whether the spin was a free spin (the piggy fills only on paid spins).</summary>
        public bool IsFreeSpin { get; set; }

        public bool IsBonus { get; set; }

        public bool IsFeatureJackpot { get; set; }

        public bool IsMachineJackpot { get; set; }

        public bool IsProgressiveFinished { get; set; }
    }
}
