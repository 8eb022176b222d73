// Stand-in for the framework's tracked funnel (BRITEVEX.FunnelService.Contracts): one started funnel, completed once.
namespace BRITEVEX.FunnelService.Contracts
{
    public interface ITrackedFunnel
    {
        void Complete();
    }
}
