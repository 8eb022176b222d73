/*
 * Routes automation API calls to handlers and runs them on the game thread. After
 * SubscribeAutomationApi hooks the Call event, each call picks the first handler whose IsMatched
 * accepts the path. The handler is marshaled onto the game thread environment while the calling
 * thread blocks until it finishes. Dispose unhooks the event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Threading;
using Nito.AsyncEx;
using BRITEVEX.Contracts.Common;

namespace ArtEngine.Platform.AutomationApi {
public class AutomationApiOrchestrator : IDisposable {
    private readonly IThreadEnvironment _gameThreadEnvironment;
    private readonly IAutomationAPI _automationApi;
    private readonly IAutomationApiHandler[] _automationApiHandlers;

    public AutomationApiOrchestrator(IAutomationApiHandler[] automationApiHandlers, IThreadEnvironment gameThreadEnvironment, IAutomationAPI automationApi = null) {
        _gameThreadEnvironment = gameThreadEnvironment;
        _automationApi = automationApi;
        _automationApiHandlers = automationApiHandlers ?? Array.Empty<IAutomationApiHandler>();
    }

    public void SubscribeAutomationApi() {
        if (_automationApi != null)
            _automationApi.Call += CallHandler;
    }

    private string CallHandler(string path, string json) {
        string report = string.Empty;
        // Array order decides which handler wins when several match; with no match the call
        // returns an empty string.
        var handler = _automationApiHandlers.FirstOrDefault(h => h.IsMatched(path));

        if (handler != null) {
            var task = new TaskCompletionSource();
            _gameThreadEnvironment.MarshalAsync(() => {
                try {
                    report = handler.HandleRequestData(json);
                } catch (Exception ex) {
                    // An exception becomes the reply text, message then stack trace, instead of
                    // propagating.
                    report = $"{ex.Message}\n{ex.StackTrace}";
                } finally {
                    task.SetResult();
                }
            });
            // Blocks the calling thread until the marshaled work sets the result in its finally
            // block.
            task.Task.Wait();
        }

        return report;
    }

    public void Dispose() {
        if (_automationApi != null)
            _automationApi.Call -= CallHandler;
    }
}
}
