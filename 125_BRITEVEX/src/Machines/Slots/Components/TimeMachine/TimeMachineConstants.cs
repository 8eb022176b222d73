/*
 * Event ids used to open the time machine and to show its reward popup.
 */
namespace BRITEVEX.Machines.Slots.Components.TimeMachine
{
    public class TimeMachineConstants
    {
        public const string ShowRewardedPopupEventId = "ShowRewardedPopup";
        public const string OpenTimeMachine = "OpenTimeMachine";
    }
}
