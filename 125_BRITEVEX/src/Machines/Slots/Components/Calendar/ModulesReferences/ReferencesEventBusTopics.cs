/*
 * Topic names for the in-game store and mini-game service channels used by CalendarComponent.
 */
namespace BRITEVEX.Machines.Slots.Components.Calendar.ModulesReferences
{
    public class ReferencesEventBusTopics
    {
        public const string InGameStoreTopic = "BRITEVEX.InGameStoreTopic";
        
        public const string MiniGame = "BRITEVEX.MiniGameService";
    }
}
