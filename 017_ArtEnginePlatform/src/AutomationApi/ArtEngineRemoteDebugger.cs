/*
 * Bridges a running animation engine and an external debugger. When the engine sends a
 * "RemoteDebugger" request on the "ConfigEvents" event bus topic, the class stores that
 * breakpoint's context and cancellation source and posts the remaining fields to a local HTTP
 * endpoint. It then waits for the reply. Meanwhile, "/remotedebugger" requests from the automation
 * API can evaluate expressions against the stored context or cancel the breakpoint. The stored
 * context and token source link the two paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Configurator;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Core.Http;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using Newtonsoft.Json;

namespace ArtEngine.Platform.AutomationApi {
public class ArtEngineRemoteDebugger : IAutomationApiHandler, IDisposable {
    private readonly IHttpService _httpService;
    private readonly ArtEngineConfigurator _artEngineConfigurator;
    /// <summary>
    /// Created in the constructor and released by Dispose; until it is disposed, every breakpoint
    /// request on the topic reaches this instance.
    /// </summary>
    private readonly IDisposable _debuggerSubscription;

    /// <summary>
    /// Both fields are replaced on each breakpoint request and stay set after it ends; evaluation
    /// and cancellation read whatever the most recent request left.
    /// </summary>
    private AnimationContext _debugContext;
    private CancellationTokenSource _debugCancellationTokenSource;

    public ArtEngineRemoteDebugger(IEventBusService eventBusService, IHttpService httpService, ArtEngineConfigurator artEngineConfigurator) {
        _httpService = httpService;
        _artEngineConfigurator = artEngineConfigurator;
        _debuggerSubscription = eventBusService.SubscribeRequest<DebuggerEventBusResponse, UnitSerializable>("ConfigEvents", "RemoteDebugger", DebuggerRequestHandler);
    }

    private void StopDebugging() {
        _debugCancellationTokenSource?.Cancel();
    }

    public bool IsMatched(string path) {
        return path == "/remotedebugger";
    }

    public string HandleRequestData(string data) {
        string response = string.Empty;
        string error = null;

        // Blank or whitespace input skips parsing and yields an empty result with no error.
        if (!string.IsNullOrWhiteSpace(data)) {
            try {
                var requestData = JsonConvert.DeserializeObject<RemoteDebuggerRequestData>(data);
                response = HandleDebuggerRequestData(requestData);
            } catch (Exception e) {
                error = e.Message;
            }
        }

        // Nulls are omitted, so success carries only "result"; a failed parse or evaluation
        // carries "error" with the exception message and an empty result.
        return JsonConvert.SerializeObject(new EvaluateResponseData(error, response), new JsonSerializerSettings {
            NullValueHandling = NullValueHandling.Ignore
        });
    }

    private string HandleDebuggerRequestData(RemoteDebuggerRequestData requestData) {
        // An expression takes precedence, so when both fields are set the cancel flag is ignored.
        if (!string.IsNullOrEmpty(requestData.expression)) {
            return EvaluateExpression(requestData.expression);
        }
        if (requestData.cancel) {
            StopDebugging();
        }
        return string.Empty;
    }

    private string EvaluateExpression(string expression) {
        // A fresh engine is built for every evaluation, tied to the current breakpoint's
        // cancellation token.
        var math = _artEngineConfigurator.CreateBuilder(string.Empty, null, null, _debugCancellationTokenSource.Token).Build(ArtEngineVersion.BaseVersion).CreateMath();

        // Ordinal, case-sensitive prefix test: text starting with "$C[" goes to GetCondition and
        // its result is turned into text; anything else goes to ModifyName. Without a stored
        // context the empty message is used.
        if (!expression.StartsWith("$C[", StringComparison.Ordinal)) {
            return math.ModifyName(expression, _debugContext?.Message ?? Message.EmptyMsg);
        }

        return math.GetCondition(expression, _debugContext?.Message ?? Message.EmptyMsg).ToString();
    }

    private async Task<UnitSerializable> DebuggerRequestHandler(DebuggerEventBusResponse response, CancellationTokenSource cancellationTokenSource) {
        try {
            // A missing "context" key throws into the catch; a value of another type leaves the
            // context null.
            _debugContext = response.ResponseData["context"] as AnimationContext;
            _debugCancellationTokenSource = cancellationTokenSource;
            // Only the remaining entries, each converted with ToString, become the posted form
            // fields.
            response.ResponseData.Remove("context");

            await SendBreakpointRequest(response.ResponseData.ToDictionary(pair => pair.Key, pair => pair.Value.ToString()), cancellationTokenSource.Token);
        } catch {
            StopDebugging();
        }

        return new UnitSerializable();
    }

    private async Task SendBreakpointRequest(IDictionary<string, string> data, CancellationToken cancellationToken) {
        // Posts the fields form-urlencoded, allows up to five minutes before timing out and
        // discards the response text.
        await _httpService.GetStringResponse(
            new HttpRequest(HttpMethod.Post, "http://localhost:8225", data, contentType: "application/x-www-form-urlencoded"),
            cancellationToken, client => client.Timeout = TimeSpan.FromMinutes(5));
    }

    private sealed class DebuggerEventBusResponse : IFastDeserializable {
        public Dictionary<string, object> ResponseData;

        public void Deserialize(IDictionary<string, object> data) {
            ResponseData = new Dictionary<string, object>(data);
        }
    }

    private sealed class RemoteDebuggerRequestData {
        public bool cancel;
        public string expression;
    }

    private class EvaluateResponseData {
        public readonly string error, result;

        public EvaluateResponseData(string error, string result) {
            this.error = error;
            this.result = result;
        }
    }

    public void Dispose() {
        _debuggerSubscription?.Dispose();
    }
}
}
