// Stand-in for the framework's spin response data that the machines publish ("BRITEVEX.Machines:MachinesActivity" /
// "SpinResponseDataUpdated") once a spin's answer is in.
namespace BRITEVEX.EventBusExtensions.Slots
{
    public class SpinResponseResultData
    {
    }
}
