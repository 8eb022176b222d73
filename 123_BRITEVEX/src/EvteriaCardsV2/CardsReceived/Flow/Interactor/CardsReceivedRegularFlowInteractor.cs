/*
 * Decides how the regular flow handles each message: SHINY_REGULAR_RECOMPENSE and SHINY_WAND
 * triggers show completions only, and assets load only when some message is of another trigger
 * type.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Flow.Interactor
{
    internal class CardsReceivedRegularFlowInteractor : ICardsReceivedRegularFlowInteractor
    {
        /// <summary>
        /// For example, [SHINY_WAND, GIFT] needs assets because of the GIFT message, while an empty
        /// array needs none because Any finds nothing.
        /// </summary>
        public bool ShouldLoadCardsReceivedAssets(CardsReceivedEventArgs[] messages)
        {
            //Note: when only completions are present - no need show loading. 
            return messages.Any(x => !ShouldShowCompletionsOnly(x));
        }

        public bool ShouldShowCompletionsOnly(CardsReceivedEventArgs eventArgs)
        {
            return eventArgs.TriggerType == "SHINY_REGULAR_RECOMPENSE"
                || eventArgs.TriggerType == "SHINY_WAND";
        }
    }
}
