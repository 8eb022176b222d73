/*
 * Handles "/animations": it parses a trigger, sends a blocking "GetAnimations" request to the
 * Machine or Platform engine topic and turns the reply's serialized pairs into text.
 */
using System.Linq;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Platform.Contracts;
using EventBus;
using Monosyne.Ext;
using Newtonsoft.Json;

namespace ArtEngine.Platform.AutomationApi {
public class AutomationApiArtEngineAnimation : IAutomationApiHandler {
    private readonly IEventBusService _eventBusService;

    public AutomationApiArtEngineAnimation(IEventBusService eventBusService) {
        _eventBusService = eventBusService;
    }

    public bool IsMatched(string path) {
        return path == "/animations";
    }

    public string HandleRequestData(string data) {
        var triggerDto = JsonConvert.DeserializeObject<TriggerDto>(data);
        var isMachine = triggerDto.Identifier.ResourceTag == "Machine";
        var animations = _eventBusService.PublishRequest<UniversalEventBusDto>(string.Concat("BRITEVEX.ArtEngine", (isMachine ? "Machine" : "Platform")), "GetAnimations", triggerDto).Task.Result;
        // Each pair becomes {'key':'value'} with no separators, e.g. pairs a=1 and b=2 give
        // {'a':'1'}{'b':'2'}; an empty reply gives an empty string.
        return animations.Serialize().Aggregate(string.Empty, (a, b) => a + "{'" + b.Key + "':'" + b.Value + "'}");
    }
}
}
