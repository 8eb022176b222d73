/*
 * Carries the spin count and the scene state name that the choice popup applies when its animation
 * starts.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins.Popups
{
    using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

    public class LucyCruiseChoicePopupEventInfo : IShowPopupEventInfo
    {
        public readonly int Count;
        public readonly string State;

        public LucyCruiseChoicePopupEventInfo(int count, string state)
        {
            Count = count;
            State = state;
        }
    }
}
