// Stand-in for the framework's push notifications contract (BRITEVEX.Contracts.Notifications.IPushService): whether
// the device takes push notifications.
namespace BRITEVEX.Contracts.Notifications
{
    public interface IPushService
    {
        bool IsSupported { get; }
    }
}
