/*
 * Handles "/graph_descendant": it parses a trigger, sends a blocking "GetGraphDescendant" request
 * to the Machine or Platform engine topic and returns the reply's pairs as text.
 */
using System.Linq;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Platform.Contracts;
using EventBus;
using JsonParser.Implementation;
using Monosyne.Ext;

namespace ArtEngine.Platform.AutomationApi {
public class AutomationApiArtEngineGraphDescendant : IAutomationApiHandler {
    private readonly IEventBusService _eventBusService;

    public AutomationApiArtEngineGraphDescendant(IEventBusService eventBusService) {
        _eventBusService = eventBusService;
    }

    public bool IsMatched(string path) {
        return path == "/graph_descendant";
    }

    public string HandleRequestData(string data) {
        var triggerDto = JsonConvert.DeserializeObject<TriggerDto>(data);
        var isMachine = triggerDto.Identifier.ResourceTag == "Machine";
        var graph = _eventBusService.PublishRequest<UniversalEventBusDto>(string.Concat("BRITEVEX.ArtEngine", (isMachine ? "Machine" : "Platform")), "GetGraphDescendant", triggerDto).Task.Result;
        // Pairs are concatenated as {'key':'value'} with no separators, e.g. x=5 gives {'x':'5'}.
        return graph.Serialize().Aggregate(string.Empty, (a, b) => a + "{'" + b.Key + "':'" + b.Value + "'}");
    }
}
}
