/*
 * Keeps one WebSocket connection to the room service and turns its text frames into typed
 * callbacks. Connect builds the address, opens the socket and starts a background Receive loop on
 * that socket. Receive rebuilds each message and hands it to Deliver, which parses the JSON frame
 * and calls every subscription registered for its "type". Disconnect, Dispose and the end of the
 * receive loop share _socket, _disconnecting and the lifetime token, which decide whether a close
 * is reported as lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IXTALOR.WebSockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using XLog;

namespace BRITEVEX.Ixtalor.Api.Service
{
    /// <summary>
    /// The room service connection over a WebSocket to "{serviceUri}/{configName}?{parameters}". Each frame is a
    /// JSON object {"type": ..., "data": ...}, both ways. A connection that ends without Disconnect raises
    /// ConnectionLost, then Disconnected.
    /// </summary>
    public class IxtalorService : IIxtalorService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(IxtalorService));

        private readonly IWebSocketConnector _connector;
        private readonly Uri _serviceUri;
        /// <summary>
        /// Held around each SendAsync so concurrent Send calls never overlap, since a WebSocket
        /// allows only one send in progress at a time.
        /// </summary>
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        private readonly List<Subscription> _subscriptions = new List<Subscription>();
        /// <summary>
        /// Token handed to every receive loop; only Dispose cancels it, which makes the loop end
        /// without reporting a lost connection.
        /// </summary>
        private CancellationTokenSource _lifetime = new CancellationTokenSource();
        private WebSocket _socket;
        /// <summary>
        /// Set by Disconnect before closing, so the receive loop, when it ends, knows the close was
        /// asked for and stays silent; Connect clears it.
        /// </summary>
        private bool _disconnecting;

        public IxtalorService(IWebSocketConnector connector, Uri serviceUri)
        {
            _connector = connector;
            _serviceUri = serviceUri;
        }

        public event Action Connected = delegate { };
        public event Action Disconnected = delegate { };
        public event Action Disposing = delegate { };
        public event Action ConnectionLost = delegate { };
        public event Action ConnectionResumed = delegate { };
        public event Action ConnectionRetried = delegate { };
        public event Action ConnectionInterrupted = delegate { };
        public event Action<string> MessageReceived = delegate { };

        public async Task<IxtalorConnectionResult> Connect(string configName, Dictionary<string, object> parameters, CancellationToken cancellationToken)
        {
            // Keys and values are escaped and joined, e.g. {room: "a b", n: 3} gives
            // "room=a%20b&n=3"; values go through Convert.ToString.
            var query = string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(Convert.ToString(p.Value))));
            var uri = new UriBuilder(_serviceUri);
            uri.Path = uri.Path.TrimEnd('/') + "/" + Uri.EscapeDataString(configName);
            uri.Query = query;
            try
            {
                var result = await _connector.Connect(uri.Uri, new IXTALOR.WebSockets.ClientWebSocketOptions(), cancellationToken);
                _socket = result.WebSocket;
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown rather than returned, so callers can tell a cancelled
                // connect from a Failed result; any other error becomes Failed with its exception.
                throw new TaskCanceledException();
            }
            catch (Exception e)
            {
                return IxtalorConnectionResult.Failed(e);
            }
            _disconnecting = false;
            var socket = _socket;
            var token = _lifetime.Token;
            // The loop gets this socket and token as values, so it keeps reading its own socket
            // even if _socket is later replaced or cleared; Connected is raised only after the
            // loop has been started.
            _ = Task.Run(() => Receive(socket, token));
            Connected();
            return IxtalorConnectionResult.Success();
        }

        public async Task Disconnect()
        {
            var socket = _socket;
            // Clearing _socket first makes a second Disconnect return at once and makes Send drop
            // frames from here on.
            _socket = null;
            if (socket == null)
                return;
            _disconnecting = true;
            try
            {
                if (socket.State == WebSocketState.Open)
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
            }
            catch (WebSocketException e)
            {
                Log.Warn("Close failed", e);
            }
            // Raised even when closing failed; the receive loop then returns without raising it
            // again, because _disconnecting is set.
            Disconnected();
        }

        public async Task Send(string type, object data, CancellationToken cancellationToken)
        {
            var socket = _socket;
            if (socket == null || socket.State != WebSocketState.Open)
            {
                // A frame sent after the room has let the player go (as the room's kick-out leave does) is dropped.
                Log.Warn($"Not connected: {type} not sent");
                return;
            }
            var frame = new JObject { ["type"] = type, ["data"] = data == null ? null : JToken.FromObject(data) };
            var bytes = Encoding.UTF8.GetBytes(frame.ToString(Formatting.None));
            // Waiting before the try keeps Release paired with a semaphore actually taken; a
            // cancelled wait throws out of Send without releasing.
            await _sendLock.WaitAsync(cancellationToken);
            try
            {
                await socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, cancellationToken);
            }
            catch (WebSocketException e)
            {
                Log.Warn($"{type} not sent", e);
            }
            finally
            {
                _sendLock.Release();
            }
        }

        public IDisposable Subscribe(Action<object> handler, string type, Type dataType)
        {
            // The raw "data" token is converted to the subscriber's type; a frame with no "data"
            // key hands the handler null.
            return Add(new Subscription(type, data => handler(data?.ToObject(dataType))));
        }

        public IDisposable SubscribeSimple(Action handler, string type)
        {
            return Add(new Subscription(type, _ => handler()));
        }

        public void Dispose()
        {
            Disposing();
            _lifetime.Cancel();
            _socket?.Dispose();
            _socket = null;
            lock (_subscriptions)
                _subscriptions.Clear();
        }

        private IDisposable Add(Subscription subscription)
        {
            lock (_subscriptions)
                _subscriptions.Add(subscription);
            // Disposing the returned subscription removes it; disposing it again changes nothing,
            // as the list no longer holds it.
            subscription.Removed = () =>
            {
                lock (_subscriptions)
                    _subscriptions.Remove(subscription);
            };
            return subscription;
        }

        private async Task Receive(WebSocket socket, CancellationToken token)
        {
            // Messages longer than the buffer arrive in pieces, e.g. 20000 bytes take reads of
            // 8192, 8192 and 3616 before EndOfMessage.
            var buffer = new byte[8192];
            try
            {
                while (socket.State == WebSocketState.Open && !token.IsCancellationRequested)
                {
                    var text = new StringBuilder();
                    WebSocketReceiveResult result;
                    do
                    {
                        result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), token);
                        text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                    } while (!result.EndOfMessage);
                    // A close frame from the server ends the loop the same way a dropped
                    // connection does.
                    if (result.MessageType == WebSocketMessageType.Close)
                        break;
                    Deliver(text.ToString());
                }
            }
            catch (Exception e) when (e is WebSocketException || e is OperationCanceledException || e is ObjectDisposedException)
            {
            }
            // Only an end nobody asked for is reported: Dispose cancels the token and Disconnect
            // sets _disconnecting, and either one makes the loop return silently.
            if (token.IsCancellationRequested || _disconnecting)
                return;
            _socket = null;
            ConnectionLost();
            Disconnected();
        }

        private void Deliver(string text)
        {
            JObject frame;
            try
            {
                frame = JObject.Parse(text);
            }
            catch (JsonException e)
            {
                Log.Error($"Bad frame: {text}", e);
                return;
            }
            var type = (string)frame["type"];
            var data = frame["data"];
            Subscription[] handlers;
            lock (_subscriptions)
                handlers = _subscriptions.Where(s => s.Type == type).ToArray();
            foreach (var handler in handlers)
            {
                try
                {
                    // Each handler runs in its own try, so one failing handler stops neither the
                    // rest nor the receive loop.
                    handler.Handle(data);
                }
                catch (Exception e)
                {
                    Log.Error($"Handler of {type} failed", e);
                }
            }
            // Raised after all handlers of the frame, and not at all for a frame that failed to
            // parse.
            MessageReceived(type);
        }

        private class Subscription : IDisposable
        {
            public Subscription(string type, Action<JToken> handle)
            {
                Type = type;
                Handle = handle;
            }

            public string Type { get; }
            public Action<JToken> Handle { get; }
            public Action Removed { get; set; }

            public void Dispose() => Removed?.Invoke();
        }
    }
}
