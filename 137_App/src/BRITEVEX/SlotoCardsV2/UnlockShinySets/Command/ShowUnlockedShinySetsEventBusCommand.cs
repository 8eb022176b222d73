using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.UnlockShinySets.Api;
using EventBus;
using EventBus.Extensions.Commands;
using XLog;

namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Command
{
    /// <summary>
    /// Shows the unlocked shiny sets; no view of them is in the program, so it logs the request and ends.
    /// </summary>
    internal class ShowUnlockedShinySetsEventBusCommand : EventBusCommand<UnlockShinySetsShowParameters>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ShowUnlockedShinySetsEventBusCommand));

        public ShowUnlockedShinySetsEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService)
            : base(responseWithTopic, busService)
        {
        }

        protected override Task ProcessCommand(UnlockShinySetsShowParameters parameters)
        {
            Log.Warn($"Unlocked shiny sets asked to show ({parameters?.Mode}) in view context {parameters?.ViewContextId}: no view to show them.");
            return Task.CompletedTask;
        }
    }
}
