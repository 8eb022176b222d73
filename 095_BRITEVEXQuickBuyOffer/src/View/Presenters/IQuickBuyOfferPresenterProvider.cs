/*
 * Contract that asynchronously supplies the panel or widget presenter, with cancellation by token;
 * the widget controller treats a null widget presenter as a failure.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.QuickBuyOffer.View.Presenters
{
	public interface IQuickBuyOfferPresenterProvider : IDisposable
	{
		Task<QuickBuyOfferPanelPresenter> GetPanelPresenter(CancellationToken token);
		Task<QuickBuyOfferWidgetPresenter> GetWidgetPresenter(CancellationToken token);
	}
}
