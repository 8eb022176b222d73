/*
 * Event names used by CalendarComponent for store init and show, GameMania purchase and the wheel
 * mini game's end.
 */
namespace BRITEVEX.Machines.Slots.Components.Calendar.ModulesReferences
{
    public class ReferencesEventBusEvents
    {
        public const string InitInGameStore = "BRITEVEX.InitInGameStore";

        public const string ShowInGameStore = "BRITEVEX.ShowInGameStore";

        public const string GameManiaBought = "BRITEVEX.GameManiaBought";
        
        public const string EvroTecWheelMiniGameFinished = "BRITEVEX.EvroTecWheelMiniGameFinished";
    }
}
