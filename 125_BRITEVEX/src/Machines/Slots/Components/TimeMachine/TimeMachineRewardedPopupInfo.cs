/*
 * Popup payload carrying the reward amount that the time machine component credits to the balance.
 */
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Slots.Components.TimeMachine
{
    public class TimeMachineRewardedPopupInfo : IShowPopupEventInfo
    {
        public TimeMachineRewardedPopupInfo(double amount)
        {
            Amount = amount;
        }

        public double Amount { get; }
    }
}
