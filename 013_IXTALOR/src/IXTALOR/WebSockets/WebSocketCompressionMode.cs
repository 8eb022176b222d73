/*
 * Compression choices: none, or the per-message deflate WebSocket extension.
 */
namespace IXTALOR.WebSockets
{
    public enum WebSocketCompressionMode
    {
        None,
        PerMessageDeflate,
    }
}
