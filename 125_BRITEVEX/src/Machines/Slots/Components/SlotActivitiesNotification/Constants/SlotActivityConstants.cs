/*
 * String keys for the slot-activity conditions. SlotActivitiesNotificationComponent registers one
 * predicate under each key and reads each key's result when it builds the published activity
 * context.
 */
namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Constants;

public class SlotActivityConstants
{
    public const string AreFreespinsActive = "AreFreespinsActive";
    public const string AreRespinsActive = "AreRespinsActive";
    public const string AreAnyBonusesActive = "AreAnyBonusesActive";
    public const string AreAnyMinigamesActive = "AreAnyMinigamesActive";
    public const string AreAnyModulesMinigameActive = "AreAnyModulesMinigameActive";
    public const string AreAnyPopupsLeft = "AreAnyPopupsLeft";
    public static string IsReelsStopped = "IsReelsStopped";
}
