// Stand-in for the framework's spin response data that the machines publish ("BRITEVEX.Machines:MachinesActivity" /
// "SpinResponseDataUpdated") once a spin's answer is in.
namespace BRITEVEX.EventBusExtensions.Slots
{
    public class SpinResponseResultData
    {
        /// <summary>Whether the spin was a free spin (the piggy fills only on paid spins).</summary>
        public bool IsFreeSpin { get; set; }
    }
}
