// Stand-in for the game's server: an HTTP server on 127.0.0.1 that answers only from what it is given
// (responses queued for a path) or stores (a value put at a path), and records each request it gets.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Server
{
    /// <summary>
    /// A path's answer, in order of precedence: the next response queued for it; a login service call's
    /// answer (Login); for a PUT, the body is stored and echoed; the value stored at it; otherwise 404.
    /// Paths are matched without the query string and without surrounding slashes.
    /// Tests call Store/Enqueue/RequestsTo; over HTTP the same is reached under /_standin/:
    /// PUT /_standin/store/{path} (body = value), POST /_standin/queue/{path}
    /// (body = {"status":429,"headers":{"Retry-After":"1"},"body":"..."}), GET /_standin/requests.
    /// A WebSocket opened at a path gets the text frames pushed to that path (Push, or POST
    /// /_standin/push/{path} with the frame as body); frames it sends are recorded as "WS" requests to it. A WebSocket
    /// opened at a path with a response queued for it gets that response instead (its handshake is refused). Drop ends
    /// the WebSockets open at a path, as a lost connection would.
    /// </summary>
    public sealed class GameServerStandIn : IDisposable
    {
        private const string AdminPrefix = "_standin/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentDictionary<string, string> _store = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, ConcurrentQueue<ScriptedResponse>> _queues = new ConcurrentDictionary<string, ConcurrentQueue<ScriptedResponse>>();
        private readonly ConcurrentQueue<ReceivedRequest> _requests = new ConcurrentQueue<ReceivedRequest>();
        private readonly ConcurrentDictionary<string, PushChannel> _channels = new ConcurrentDictionary<string, PushChannel>();

        private GameServerStandIn(string baseUrl)
        {
            BaseUrl = baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            Task.Run(Listen);
        }

        /// <summary>Starts listening at baseUrl (like http://127.0.0.1:5080/), or on a free port when null.</summary>
        public static GameServerStandIn Start(string baseUrl = null)
        {
            return new GameServerStandIn(baseUrl ?? $"http://127.0.0.1:{FreePort()}/");
        }

        public string BaseUrl { get; }

        /// <summary>The login service's calls, answered from the accounts it stores (LoginService).</summary>
        public LoginService Login { get; } = new LoginService();

        public void Store(string path, string json)
        {
            _store[Key(path)] = json;
        }

        public void Enqueue(string path, int status, string body = null, IDictionary<string, string> headers = null)
        {
            _queues.GetOrAdd(Key(path), _ => new ConcurrentQueue<ScriptedResponse>())
                .Enqueue(new ScriptedResponse { Status = status, Body = body, Headers = headers ?? new Dictionary<string, string>() });
        }

        public IReadOnlyList<ReceivedRequest> RequestsTo(string path)
        {
            return _requests.Where(r => r.Path == Key(path)).ToList();
        }

        /// <summary>
        /// Sends a text frame to each WebSocket open at the path; with none open, the frame waits for the
        /// next one that opens there. Frames go out in the order they are pushed.
        /// </summary>
        public void Push(string path, string text)
        {
            var channel = _channels.GetOrAdd(Key(path), _ => new PushChannel());
            channel.Gate.Wait();
            try
            {
                var open = channel.Sockets.Where(s => s.State == WebSocketState.Open).ToList();
                if (open.Count == 0)
                {
                    channel.Pending.Enqueue(text);
                    return;
                }
                foreach (var socket in open)
                {
                    SendText(socket, text).GetAwaiter().GetResult();
                }
            }
            finally
            {
                channel.Gate.Release();
            }
        }

        /// <summary>Ends each WebSocket open at the path from the server's side (its connection is gone for the client).</summary>
        public void Drop(string path)
        {
            if (!_channels.TryGetValue(Key(path), out var channel))
                return;
            channel.Gate.Wait();
            try
            {
                foreach (var socket in channel.Sockets.Where(s => s.State == WebSocketState.Open))
                    socket.CloseOutputAsync(WebSocketCloseStatus.EndpointUnavailable, "dropped", CancellationToken.None).GetAwaiter().GetResult();
            }
            finally
            {
                channel.Gate.Release();
            }
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                if (context.Request.IsWebSocketRequest
                    && !(_queues.TryGetValue(Key(context.Request.Url.AbsolutePath), out var refusals) && !refusals.IsEmpty))
                {
                    _ = Task.Run(() => Converse(context));
                    continue;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var path = Key(request.Url.AbsolutePath);
            var answer = path.StartsWith(AdminPrefix) ? Administer(request.HttpMethod, path.Substring(AdminPrefix.Length), body) : Serve(request, path, body);

            var response = context.Response;
            response.StatusCode = answer.Status;
            foreach (var header in answer.Headers)
            {
                response.AddHeader(header.Key, header.Value);
            }
            var bytes = Encoding.UTF8.GetBytes(answer.Body ?? string.Empty);
            response.ContentType = "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private async Task Converse(HttpListenerContext context)
        {
            var path = Key(context.Request.Url.AbsolutePath);
            WebSocket socket;
            try
            {
                socket = (await context.AcceptWebSocketAsync(null).ConfigureAwait(false)).WebSocket;
            }
            catch (Exception)
            {
                return;
            }
            var channel = _channels.GetOrAdd(path, _ => new PushChannel());
            await channel.Gate.WaitAsync().ConfigureAwait(false);
            try
            {
                channel.Sockets.Add(socket);
                while (channel.Pending.Count > 0)
                {
                    await SendText(socket, channel.Pending.Dequeue()).ConfigureAwait(false);
                }
            }
            finally
            {
                channel.Gate.Release();
            }
            try
            {
                var buffer = new byte[8192];
                var frame = new MemoryStream();
                while (socket.State == WebSocketState.Open)
                {
                    var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).ConfigureAwait(false);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None).ConfigureAwait(false);
                        break;
                    }
                    frame.Write(buffer, 0, result.Count);
                    if (result.EndOfMessage)
                    {
                        _requests.Enqueue(new ReceivedRequest("WS", path, string.Empty, Encoding.UTF8.GetString(frame.ToArray()), DateTime.UtcNow));
                        frame.SetLength(0);
                    }
                }
            }
            catch (Exception)
            {
                // The client went away or the server was disposed.
            }
            finally
            {
                await channel.Gate.WaitAsync().ConfigureAwait(false);
                channel.Sockets.Remove(socket);
                channel.Gate.Release();
            }
        }

        private static Task SendText(WebSocket socket, string text)
        {
            return socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None);
        }

        private ScriptedResponse Serve(HttpListenerRequest request, string path, string body)
        {
            _requests.Enqueue(new ReceivedRequest(request.HttpMethod, path, request.Url.Query.TrimStart('?'), body, DateTime.UtcNow));
            if (_queues.TryGetValue(path, out var queue) && queue.TryDequeue(out var scripted))
            {
                return scripted;
            }
            if (Login.TryAnswer(request.HttpMethod, path, request.Url.Query.TrimStart('?'), body, out var status, out var answer))
            {
                return new ScriptedResponse { Status = status, Body = answer, Headers = new Dictionary<string, string>() };
            }
            if (request.HttpMethod == "PUT")
            {
                _store[path] = body;
                return Ok(body);
            }
            return _store.TryGetValue(path, out var value)
                ? Ok(value)
                : new ScriptedResponse { Status = 404, Body = JsonSerializer.Serialize(new { code = "404", message = $"Nothing stored at {path}" }), Headers = new Dictionary<string, string>() };
        }

        private ScriptedResponse Administer(string method, string command, string body)
        {
            if (method == "PUT" && command.StartsWith("store/"))
            {
                Store(command.Substring("store/".Length), body);
                return Ok(body);
            }
            if (method == "POST" && command.StartsWith("queue/"))
            {
                var scripted = JsonDocument.Parse(body).RootElement;
                Enqueue(command.Substring("queue/".Length),
                    scripted.GetProperty("status").GetInt32(),
                    scripted.TryGetProperty("body", out var text) ? (text.ValueKind == JsonValueKind.String ? text.GetString() : text.GetRawText()) : null,
                    scripted.TryGetProperty("headers", out var headers) ? headers.EnumerateObject().ToDictionary(h => h.Name, h => h.Value.ToString()) : null);
                return Ok("{}");
            }
            if (method == "POST" && command.StartsWith("push/"))
            {
                Push(command.Substring("push/".Length), body);
                return Ok("{}");
            }
            if (method == "GET" && command == "requests")
            {
                return Ok(JsonSerializer.Serialize(_requests.ToArray()));
            }
            return new ScriptedResponse { Status = 400, Body = "{\"message\":\"unknown stand-in command\"}", Headers = new Dictionary<string, string>() };
        }

        private static ScriptedResponse Ok(string body)
        {
            return new ScriptedResponse { Status = 200, Body = body, Headers = new Dictionary<string, string>() };
        }

        private static string Key(string path)
        {
            return Uri.UnescapeDataString(path.Split('?')[0]).Trim('/');
        }

        /// <summary>A free port on this machine (the other stand-ins listen on one too).</summary>
        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            // Closing the listener also closes the connections of open WebSockets.
            _listener.Close();
        }

        private class PushChannel
        {
            public readonly SemaphoreSlim Gate = new SemaphoreSlim(1, 1);
            public readonly List<WebSocket> Sockets = new List<WebSocket>();
            public readonly Queue<string> Pending = new Queue<string>();
        }

        private class ScriptedResponse
        {
            public int Status;
            public string Body;
            public IDictionary<string, string> Headers;
        }

        public class ReceivedRequest
        {
            public ReceivedRequest(string method, string path, string query, string body, DateTime receivedAt)
            {
                Method = method;
                Path = path;
                Query = query;
                Body = body;
                ReceivedAt = receivedAt;
            }

            public string Method { get; }
            public string Path { get; }
            public string Query { get; }
            public string Body { get; }
            public DateTime ReceivedAt { get; }
        }
    }
}
