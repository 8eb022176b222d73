/*
 * Handles "/update_animation": it parses the body as an update DTO and publishes it as an
 * UpdateAnimations notification to the engine topic chosen by resource tag. It returns a fixed
 * success string without waiting for any reply.
 */
using ArtEngine.Platform.Contracts;
using EventBus;
using Newtonsoft.Json;

namespace ArtEngine.Platform.AutomationApi {
public class AutomationApiArtEngine : IAutomationApiHandler {
    private readonly IEventBusService _eventBusService;

    public AutomationApiArtEngine(IEventBusService eventBusService) {
        _eventBusService = eventBusService;
    }

    public bool IsMatched(string path) {
        return path == "/update_animation";
    }

    public string HandleRequestData(string data) {
        var animationsDto = JsonConvert.DeserializeObject<UpdateAnimationsDto>(data);
        // Only the exact, case-sensitive tag "Machine" selects the Machine topic; every other tag
        // selects Platform.
        var isMachine = animationsDto.ArtEngineId.ResourceTag == "Machine";
        _eventBusService.SerializeAndPublish(string.Concat("BRITEVEX.ArtEngine", (isMachine ? "Machine" : "Platform")), EventBusContractsEvents.UpdateAnimationsNotification, animationsDto);
        return "Successful!!!";
    }
}
}
