// Stand-in for the messaging library's WebSocket transport: keeps a socket open to the server's messaging
// endpoint, decodes each text frame with the real-time library's message coder and hands it to the subscribers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IXTALOR.Serialization;
using IXTALOR.WebSockets;
using Nito.AsyncEx;
using XLog;

namespace Messaging.WebSockets
{
    /// <summary>
    /// Connects on the first subscription and reconnects after a lost connection until disposed. Frames are
    /// handed on one at a time, in arrival order; every received message is kept for replay to later subscribers.
    /// A subscriber's replay and the delivery of new frames do not interleave.
    /// </summary>
    public sealed class SocketRawMessenger : IRawMessenger<SocketMessage>, IDisposable
    {
        private static readonly TimeSpan ReconnectDelay = TimeSpan.FromSeconds(1);
        private static readonly Logger Log = LogManager.Default.GetLogger("SocketRawMessenger");

        private readonly IWebSocketConnector _connector;
        private readonly IMessageCoder<string> _coder;
        private readonly Uri _uri;
        private readonly AsyncLock _deliveryLock = new AsyncLock();
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        private readonly List<SocketMessage> _received = new List<SocketMessage>();
        private readonly List<Func<SocketMessage, Task<bool>>> _handlers = new List<Func<SocketMessage, Task<bool>>>();
        private readonly CancellationTokenSource _lifetime = new CancellationTokenSource();
        private Task _connection;

        public SocketRawMessenger(IWebSocketConnector connector, IMessageCoder<string> coder, Uri uri)
        {
            _connector = connector;
            _coder = coder;
            _uri = uri;
        }

        public async Task Subscribe(Func<SocketMessage, Task<bool>> handler, MessageReplayMode replayMode)
        {
            using (await _deliveryLock.LockAsync())
            {
                SocketMessage[] replayed;
                switch (replayMode)
                {
                    case MessageReplayMode.ReplayAll:
                        replayed = _received.ToArray();
                        break;
                    case MessageReplayMode.ReplayLast:
                        replayed = _received.Skip(Math.Max(0, _received.Count - 1)).ToArray();
                        break;
                    case MessageReplayMode.NoReplay:
                        replayed = new SocketMessage[0];
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(replayMode), replayMode, null);
                }
                lock (_handlers)
                {
                    _handlers.Add(handler);
                }
                foreach (var message in replayed)
                {
                    await handler(message);
                }
                if (_connection == null)
                {
                    _connection = Task.Run(() => KeepConnected(_lifetime.Token));
                }
            }
        }

        public void Unsubscribe(Func<SocketMessage, Task<bool>> handler)
        {
            lock (_handlers)
            {
                _handlers.Remove(handler);
            }
        }

        public void Dispose()
        {
            _lifetime.Cancel();
        }

        private async Task KeepConnected(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var connected = await _connector.Connect(_uri, new IXTALOR.WebSockets.ClientWebSocketOptions(), token);
                    Log.Info("Connected to " + _uri);
                    using (var socket = connected.WebSocket)
                    {
                        await Receive(socket, token);
                    }
                }
                catch (Exception e) when (!token.IsCancellationRequested)
                {
                    Log.Error("Messaging connection to " + _uri + " failed", e);
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    await Task.Delay(ReconnectDelay, token);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        private async Task Receive(WebSocket socket, CancellationToken token)
        {
            using (token.Register(() => socket.Abort()))
            {
                var buffer = new byte[8192];
                var frame = new MemoryStream();
                while (socket.State == WebSocketState.Open)
                {
                    var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), token);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        Log.Info("The server closed the messaging connection");
                        return;
                    }
                    frame.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage)
                    {
                        continue;
                    }
                    var text = Encoding.UTF8.GetString(frame.ToArray());
                    frame.SetLength(0);
                    await Deliver(text, socket);
                }
            }
        }

        private async Task Deliver(string text, WebSocket socket)
        {
            SocketMessageFrame decoded;
            try
            {
                decoded = (SocketMessageFrame)_coder.Decode(text, typeof(SocketMessageFrame));
            }
            catch (MessageCoderException e)
            {
                Log.Error("Dropped a frame that is not a message: " + text, e);
                return;
            }
            if (decoded == null)
            {
                return;
            }
            var message = new SocketMessage(decoded.id, decoded.type, decoded.payload, text, m => Acknowledge(m, socket));
            using (await _deliveryLock.LockAsync())
            {
                _received.Add(message);
                Func<SocketMessage, Task<bool>>[] handlers;
                lock (_handlers)
                {
                    handlers = _handlers.ToArray();
                }
                foreach (var handler in handlers)
                {
                    try
                    {
                        await handler(message);
                    }
                    catch (Exception e)
                    {
                        Log.Error("A messaging handler failed on " + text, e);
                    }
                }
            }
        }

        private async Task Acknowledge(SocketMessage message, WebSocket socket)
        {
            var bytes = Encoding.UTF8.GetBytes(_coder.Encode(new SocketAcknowledgeFrame { ack = message.Id }));
            await _sendLock.WaitAsync();
            try
            {
                await socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            finally
            {
                _sendLock.Release();
            }
        }
    }
}
