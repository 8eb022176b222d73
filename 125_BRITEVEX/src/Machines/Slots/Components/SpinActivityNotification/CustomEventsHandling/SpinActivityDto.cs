/*
 * Carries a progressive-finished flag, set from bus events, until Reset clears it after a spin
 * response.
 */
namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling
{
    public class SpinActivityDto
    {
        public bool IsProgressiveFinished = false;

        public void Reset()
        {
            IsProgressiveFinished = false;
        }
    }
}
