using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Command
{
    /// <summary>
    /// Tells whether shiny sets wait to be shown as unlocked. No unlock is known to the program (nothing in it records
    /// which shiny set a completion unlocks), so none waits and the callers go on without showing any.
    /// </summary>
    internal class CheckUnlockedShinySetsEventBusCommand : EventBusCommand<object>
    {
        public CheckUnlockedShinySetsEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService)
            : base(responseWithTopic, busService)
        {
        }

        protected override Task ProcessCommand(object param)
        {
            Result = new CheckUnlockedShinySetsResult(false);
            return Task.CompletedTask;
        }
    }
}
