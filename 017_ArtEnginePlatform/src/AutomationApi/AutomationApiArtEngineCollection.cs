/*
 * Handles "/artengine_collection": it sends a blocking "GetEngines" request and returns the
 * reply's pairs in {'key':'value'} form.
 */
using System.Linq;
using ArtEngine.Base.ArtEngine.Exec;
using EventBus;
using Monosyne.Ext;

namespace ArtEngine.Platform.AutomationApi {
public class AutomationApiArtEngineCollection : IAutomationApiHandler {
    private readonly IEventBusService _eventBusService;

    public AutomationApiArtEngineCollection(IEventBusService eventBusService) {
        _eventBusService = eventBusService;
    }

    public bool IsMatched(string path) {
        return path == "/artengine_collection";
    }

    public string HandleRequestData(string data) {
        // The request body is ignored and the request always goes to the Platform topic with no
        // payload.
        var animations = _eventBusService.PublishRequest<UniversalEventBusDto>("BRITEVEX.ArtEnginePlatform", "GetEngines", null).Task.Result;
        return animations.Serialize().Aggregate(string.Empty, (a, b) => a + "{'" + b.Key + "':'" + b.Value + "'}");
    }
}
}
