/*
 * Sends a notification for a new shiny card message, cancellable by a stop token, and returns a
 * bool.
 */
using System.Threading.Tasks;

using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Notifier
{
	interface ICardsReceivedCommonNotifier
	{
		Task<bool> NotifyNewShinyReceived(CardsReceivedEventArgs message, System.Threading.CancellationToken stopToken);
	}
}
