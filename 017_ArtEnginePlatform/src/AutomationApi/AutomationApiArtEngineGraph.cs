/*
 * Handles "/graph": it parses a trigger, blocks on a "GetGraph" request to the engine topic chosen
 * by resource tag and returns the reply's pairs as text.
 */
using System.Linq;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Platform.Contracts;
using EventBus;
using JsonParser.Implementation;
using Monosyne.Ext;

namespace ArtEngine.Platform.AutomationApi {
public class AutomationApiArtEngineGraph : IAutomationApiHandler {
    private readonly IEventBusService _eventBusService;

    public AutomationApiArtEngineGraph(IEventBusService eventBusService) {
        _eventBusService = eventBusService;
    }

    public bool IsMatched(string path) {
        return path == "/graph";
    }

    public string HandleRequestData(string data) {
        var triggerDto = JsonConvert.DeserializeObject<TriggerDto>(data);
        var isMachine = triggerDto.Identifier.ResourceTag == "Machine";
        // The tag "Machine" picks the Machine topic, any other picks Platform; Result blocks until
        // the reply arrives.
        var graph = _eventBusService.PublishRequest<UniversalEventBusDto>(string.Concat("BRITEVEX.ArtEngine", (isMachine ? "Machine" : "Platform")), "GetGraph", triggerDto).Task.Result;
        return graph.Serialize().Aggregate(string.Empty, (a, b) => a + "{'" + b.Key + "':'" + b.Value + "'}");
    }
}
}
