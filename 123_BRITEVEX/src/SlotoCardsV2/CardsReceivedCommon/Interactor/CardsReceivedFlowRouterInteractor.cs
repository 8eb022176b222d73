/*
 * Runs every registered notifier for a fired trigger type one after another, awaiting each before
 * starting the next. The stop token is checked only between notifiers, so a cancel lets the
 * current Notify finish and skips the rest; with no notifiers the method returns at once.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Notifier;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor
{
    public class CardsReceivedFlowRouterInteractor : ICardsReceivedFlowRouterInteractor
    {
        private readonly IEnumerable<ICardsReceivedNotifier> _cardsReceivedNotifiers;
        
        public CardsReceivedFlowRouterInteractor(IEnumerable<ICardsReceivedNotifier> cardsReceivedNotifiers)
        {
            _cardsReceivedNotifiers = cardsReceivedNotifiers;
        }
        
        public async Task<Unit> NotifyNewShinyReceived(string triggerType, CancellationToken stopToken)
        {
            foreach (ICardsReceivedNotifier cardsReceivedNotifier in _cardsReceivedNotifiers)
            {
                await cardsReceivedNotifier.Notify(triggerType);
                
                if (stopToken.IsCancellationRequested)
                    return Unit.Nothing;
            }
            
            return Unit.Nothing;
        }
    }
}
