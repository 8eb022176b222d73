/*
 * Stages where a connect attempt can fail: socket, tunnel, SSL upgrade, handshake.
 */
namespace IXTALOR.WebSockets
{
    public enum WebSocketConnectError
    {
        SocketConnectFailed,
        EstablishTunnelFailed,
        UpgradeToSslFailed,
        HandshakeFailed
    }
}
