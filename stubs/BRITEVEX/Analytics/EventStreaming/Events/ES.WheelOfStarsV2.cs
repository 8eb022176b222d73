// Stand-in for the framework's event-stream events of the wheel of stars (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The player tapped "go spin" on the card selection screen (with enough cards or not).</summary>
        public static EventStreamEvent Wos2CardsSelectionScreenGoSpinClickEvent(string value) =>
            Event(nameof(Wos2CardsSelectionScreenGoSpinClickEvent), ("value", value));

        /// <summary>How often the player used the show-only-chosen and deselect buttons before collecting.</summary>
        public static EventStreamEvent Wos2ButtonsClickedCounterEvent(string showSelectedOnlyChosen, string showSelectedOnlyNotChosen, string deselectedChoose) =>
            Event(nameof(Wos2ButtonsClickedCounterEvent), ("showSelectedOnlyChosen", showSelectedOnlyChosen),
                ("showSelectedOnlyNotChosen", showSelectedOnlyNotChosen), ("deselectedChoose", deselectedChoose));
    }
}
