// Stand-in for the framework's tracked funnel (BRITEVEX.FunnelService.Contracts): one started funnel, completed once
// (IFunnel, as 125/XHunt's loading presenter holds it).
namespace BRITEVEX.FunnelService.Contracts
{
    public interface IFunnel
    {
        void Complete();
    }

    public interface ITrackedFunnel : IFunnel
    {
    }
}
