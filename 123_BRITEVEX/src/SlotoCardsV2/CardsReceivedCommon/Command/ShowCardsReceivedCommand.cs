/*
 * Builds the cards-received feature for a show context and returns a task that finishes when the
 * built root is observed to end. A null context is logged and a null root is skipped, and both
 * return an already-completed task, so callers can always await the result.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.SlotoCardsV2.API.CardsReceived;
using BRITEVEX.SlotoCardsV2.CardsReceived.Bootstrap;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Command
{
    public class ShowCardsReceivedCommand : IShowCardsReceivedCommand
    {
        private readonly ICardsReceivedBuilder _featureBuilder;
        private static readonly Logger Log = LogManager.Default.GetLogger("ShowCardsReceivedCommand");

        public ShowCardsReceivedCommand(ICardsReceivedBuilder featureBuilder)
        {
            _featureBuilder = featureBuilder;
        }
        
        public Task Execute(ICardsReceivedShowContext showContext)
        {
            if (showContext == null)
            {
                Log.Error("showContext is null");
                return TaskUtils.CompletedTask;
            }
            // A null root from BuildInMagicalScope is treated as nothing to show, not as an error,
            // and is not logged.
            var root = _featureBuilder.BuildInMagicalScope(showContext);

            if (root == null)
                return TaskUtils.CompletedTask;
            
            return root.Observe();
        }
    }
}
