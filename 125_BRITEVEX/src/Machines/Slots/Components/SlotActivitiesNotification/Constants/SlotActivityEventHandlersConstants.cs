/*
 * Keys that pair each completion event type with the model update the notification component
 * applies when that event arrives.
 */
namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Constants;

public class SlotActivityEventHandlersConstants
{
    public const string OnFreespinsEndedEventTypeId = "OnFreespinsEndedEventType";
    public const string OnRespinsEndedEventTypeId = "OnRespinsEndedEventType";
    public const string OnBonusEndedEventTypeId = "OnBonusEndedEventType";
    public const string OnMinigameEndedEventTypeId = "OnMinigameEndedEventType";
}
