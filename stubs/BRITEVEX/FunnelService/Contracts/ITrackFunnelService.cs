// Stand-in for the framework's funnel tracking contract (BRITEVEX.FunnelService.Contracts): a funnel is started by name
// and completed when the tracked flow ends.
namespace BRITEVEX.FunnelService.Contracts
{
    public interface ITrackFunnelService
    {
        ITrackedFunnel StartFunnel(string name);
    }
}
