// Stand-in for the framework's server communicators (SF.Common.Dal.Communicators.ServerCommunicator), continued: the
// internal purchase service (125's second currency balances and purchases, by the stage_data key ips_server_path,
// which no UriResolver line maps), on its own path of the game server.
namespace SF.Common.Dal.Communicators
{
    public partial class ServerCommunicator
    {
        public static readonly ServerCommunicator InternalPurchaseService = new ServerCommunicator(nameof(InternalPurchaseService), "ips");
    }
}
