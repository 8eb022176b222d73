/*
 * Handles "/start_by_trigger": it converts the posted trigger into a trigger-with-message DTO and
 * sends a StartByTrigger request to the engine topic chosen by its resource tag.
 */
using ArtEngine.Platform.Contracts;
using ArtEngine.Platform.Dto;
using EventBus;
using EventBus.Events.Data;
using JsonParser.Implementation;

namespace ArtEngine.Platform.AutomationApi {
public class AutomationApiArtEngineStartByTrigger : IAutomationApiHandler {
    private readonly IEventBusService _eventBusService;

    public AutomationApiArtEngineStartByTrigger(IEventBusService eventBusService) {
        _eventBusService = eventBusService;
    }

    public bool IsMatched(string path) {
        return path == "/start_by_trigger";
    }

    public string HandleRequestData(string data) {
        var triggerDto = JsonConvert.DeserializeObject<TriggerDto>(data);
        var msgDto = new TriggerWithMessageDto();
        // The round trip through Serialize and Deserialize copies the trigger's fields into the
        // message-carrying DTO, so the routing below reads the copied identifier.
        msgDto.Deserialize(triggerDto.Serialize());
        var isMachine = msgDto.Identifier.ResourceTag == "Machine";
        // The returned task is not awaited, so the reply confirms only that the request was sent,
        // not that the engine started.
        _eventBusService.PublishRequest<UnitSerializable>(string.Concat("BRITEVEX.ArtEngine", (isMachine ? "Machine" : "Platform")), EventBusContractsEvents.StartByTriggerNotification, msgDto);
        return "starting!!!";
    }
}
}
