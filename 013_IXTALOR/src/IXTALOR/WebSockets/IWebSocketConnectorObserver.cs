/*
 * Observer told about failed connection attempts, by stage, with an optional message and
 * exception; the null observer only passes them to Log.Error.
 */
using System;

namespace IXTALOR.WebSockets
{
    public class NullWebSocketConnectorObserver : IWebSocketConnectorObserver
    {
        private static readonly IXTALOR.Log.Logger Log = IXTALOR.Log.LogManager.GetLogger("NullWebSocketConnectorObserver");

        public void Error(WebSocketConnectError error, string message = null, Exception e = null)
        {
            Log.Error($"Error occurred {error} -> {message}", e);
        }
    }

    public interface IWebSocketConnectorObserver
    {
        void Error(WebSocketConnectError error, string message = null, Exception e = null);
    }
}
