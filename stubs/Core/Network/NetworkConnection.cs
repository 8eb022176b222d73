// Stand-in for the framework's network connection kinds (Core.Network.NetworkConnection): none, or a connection.
namespace Core.Network
{
    public enum NetworkConnection
    {
        None,
        Connected
    }
}
