// Stand-in for the messaging library's raw message of its WebSocket transport: one text frame from the server.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Messaging.WebSockets
{
    /// <summary>
    /// Frame: {"id": "...", "type": "...", "payload": {...}}. Acknowledging sends {"ack": id} back on the
    /// socket the frame came from; only one acknowledgement is sent, and a failed send can be tried again.
    /// </summary>
    public class SocketMessage : IAcknowledgeable
    {
        private readonly Func<SocketMessage, Task> _acknowledge;
        private readonly string _text;
        private int _acknowledging;

        public SocketMessage(string id, string type, string payload, string text, Func<SocketMessage, Task> acknowledge)
        {
            Id = id;
            Type = type;
            Payload = payload;
            _text = text;
            _acknowledge = acknowledge;
        }

        public string Id { get; }
        public string Type { get; }

        /// <summary>The payload as JSON text; null when the frame has none.</summary>
        public string Payload { get; }

        public bool Acknowledged { get; private set; }

        public async Task TryAcknowledgeOnce()
        {
            if (Interlocked.CompareExchange(ref _acknowledging, 1, 0) != 0)
            {
                return;
            }
            try
            {
                await _acknowledge(this);
                Acknowledged = true;
            }
            catch (Exception)
            {
                Interlocked.Exchange(ref _acknowledging, 0);
            }
        }

        public override string ToString() => _text;
    }
}
