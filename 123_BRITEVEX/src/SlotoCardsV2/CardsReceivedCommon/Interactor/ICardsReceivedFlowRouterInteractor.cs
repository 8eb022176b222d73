/*
 * Sends one cancellable notification for new shiny cards by trigger type and completes with Unit.
 */
using System.Threading;
using System.Threading.Tasks;

using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

using Monosyne;
using JetBrains.Annotations;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor
{
	public interface ICardsReceivedFlowRouterInteractor
	{
		Task<Unit> NotifyNewShinyReceived(string triggerType, CancellationToken stopToken);
	}
}
