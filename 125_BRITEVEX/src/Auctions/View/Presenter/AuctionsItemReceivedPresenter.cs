/*
 * Runs the popup shown when an auction item is received, and decides after the view's show step
 * whether to offer a paid promotion or simply let the player close it. WithData must be called
 * before the view raises Opened, because the offer check reads all three stored models. When an
 * offer is shown, a promote tap hides the tooltip and raises PromoteItemClicked; outside code then
 * calls Promote to switch the view and start its auto-close delay. Without an offer, the delay
 * starts at open, and the close controls appear once Show completes.
 */
using System;
using PaymentPageTemplate.API.Model;
using SF.Common;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Presenter
{
	public class AuctionsItemReceivedPresenter : AuctionsItemPresenter
	{
		private AuctionsItemCollectedModel _collectedModel;
		private PaymentPageTemplateOptionModel _optionModel;
		private AuctionsInfoModel _infoModel;
		
		public event Action PromoteItemClicked = () => { };
		
		public AuctionsItemReceivedPresenter(PresenterParameters parameters) : base(parameters)
		{
			ItemReceived.CloseTooltipClicked += OnCloseTooltip;
			ItemReceived.PromoteItemClicked += OnPromoteItemClicked;
			ItemReceived.Opened += OnOpened;
		}

		private IAuctionsItemReceived ItemReceived => (IAuctionsItemReceived) View;
		/// <summary>
		/// An offer exists only when a non-Empty option was supplied, the collected item has a
		/// promo offer and the auction is not already boosted; _collectedModel and _infoModel must
		/// be set or this throws NullReferenceException.
		/// </summary>
		private bool HasPromoOffer => _optionModel != PaymentPageTemplateOptionModel.Empty && _collectedModel.HasPromoOffer 
																							&& !_infoModel.IsBoosted;

		public void WithData(AuctionsItemCollectedModel collectedModel, PaymentPageTemplateOptionModel optionModel,
			AuctionsInfoModel infoModel)
		{
			_collectedModel = collectedModel;
			_optionModel = optionModel;
			_infoModel = infoModel;
			
			WithData(_collectedModel.Item);
		}

		public void Promote()
		{
			ItemReceived.SwitchToPromotedState();
			ItemReceived.StartAutoCloseDelay();
		}

		private void OnCloseTooltip()
		{
			ItemReceived.HideOfferTooltip();
		}
		
		private void OnPromoteItemClicked()
		{
			ItemReceived.HideOfferTooltip();
			PromoteItemClicked.Invoke();
		}
		
		private void OnOpened()
		{
			//show start animation and wait for end
			if (!HasPromoOffer)
			{
				// Starting the delay before Show means a popup without an offer is already
				// counting down while Show runs; with an offer, the delay waits for Promote.
				ItemReceived.StartAutoCloseDelay();
			}
			
			ItemReceived.Show().Then(TryShowPromoOffer);
		}

		private void TryShowPromoOffer()
		{
			if (HasPromoOffer)
			{
				ItemReceived.ShowOfferButton((int)_optionModel.Cost);
				ItemReceived.ShowOfferTooltip(_collectedModel.BoostExtraMultiplierPercentage);
				return;
			}
			
			ItemReceived.ShowCloseButton();
			ItemReceived.EnableTapAnywhereClose();
		}
		
		protected override void OnViewDispose()
		{
			ItemReceived.CloseTooltipClicked -= OnCloseTooltip;
			ItemReceived.PromoteItemClicked -= OnPromoteItemClicked;
			ItemReceived.Opened -= OnOpened;
			base.OnViewDispose();
		}
	}
}
