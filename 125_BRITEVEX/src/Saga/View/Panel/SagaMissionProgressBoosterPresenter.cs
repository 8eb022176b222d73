/*
 * Shows a mission progress booster's button in one of three states: hidden, offered for purchase
 * at a price, or active with a count of spins left. WithData swaps in a booster and subscribes to
 * its ProgressUpdated event. A progress update waits for the machine spin to end before redrawing.
 * The view's buy click is re-raised through BuyClicked. Subscriptions to the booster and to the
 * view are removed in OnViewDispose.
 */
using System;
using Monosyne.Ext;
using PaymentPageTemplate.API.Model;
using SF.Common;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.MissionsBoosters.API;
using BRITEVEX.MissionsBoosters.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Sync;

namespace BRITEVEX.Saga.View.Panel
{
	public class SagaMissionProgressBoosterPresenter : PresenterBase<IMissionProgressBoosterView>
	{
		/// <summary>
		/// Starts with an empty handler, so raising it with no subscribers does not throw.
		/// </summary>
		public event Action BuyClicked = () => { };
		
		private readonly SagaMachineSpinSync _machineSpinSync;
		private readonly IPluralTextResolver _pluralTextResolver;
		private MissionsBoosterModel _booster = MissionsBoosterModel.Empty;
		private PaymentPageTemplateOptionModel _boosterPaymentOption = PaymentPageTemplateOptionModel.Empty;
		/// <summary>
		/// True only when the latest WithData moved the status from non-Active to Active; the next
		/// progress update clears it.
		/// </summary>
		private bool _isJustPurchased;

		public SagaMissionProgressBoosterPresenter(PresenterParameters parameters,
			SagaMachineSpinSync machineSpinSync,
			IPluralTextResolver pluralTextResolver) : base(parameters)
		{
			_machineSpinSync = machineSpinSync;
			_pluralTextResolver = pluralTextResolver;
			// Prepares the resolver from the view's texts before UpdateState calls Resolve.
			_pluralTextResolver.InitFromArt(View.Texts, "spinsLeftTxt_{0}");
			View.BuyClicked += OnBuyClicked;
		}

		private void OnBuyClicked() => BuyClicked();

		public void WithData(MissionsBoosterModel booster,
			PaymentPageTemplateOptionModel boosterPaymentOption)
		{
			// Detaches from the previous booster before it is replaced, so that booster's updates
			// no longer redraw this view.
			UnsubscribeFromUpdates();

			// Compares against the old _booster before it is overwritten: AvailableForPurchase
			// then Active gives true; Active then Active gives false.
			_isJustPurchased = _booster.Status != MissionsBoostersBoosterStatus.Active
				&& booster.Status == MissionsBoostersBoosterStatus.Active;
			_booster = booster;
			_boosterPaymentOption = boosterPaymentOption;
			if (_booster != MissionsBoosterModel.Empty)
			{
				_booster.ProgressUpdated += OnProgressUpdated;
			}

			UpdateState();
		}

		private void UnsubscribeFromUpdates() => _booster.ProgressUpdated -= OnProgressUpdated;

		private void OnProgressUpdated()
		{
			_isJustPurchased = false;
			// Redraws only after WaitSpinEnded completes, so the spins-left count changes once the
			// spin has finished.
			_machineSpinSync.WaitSpinEnded().Then(UpdateState);
		}

		private void UpdateState()
		{
			switch (_booster.Status)
			{
				case MissionsBoostersBoosterStatus.NotAvailable:
					View.HideProgressBoosterButton();
					break;
				case MissionsBoostersBoosterStatus.AvailableForPurchase:
					// A purchasable booster with no payment option is hidden rather than shown
					// without a price.
					if (_boosterPaymentOption == PaymentPageTemplateOptionModel.Empty)
					{
						View.HideProgressBoosterButton();
					}
					else
					{
						View.ShowAvailableForPurchase(_boosterPaymentOption.Cost.ToCommaSeparatedString());
					}
					break;
				case MissionsBoostersBoosterStatus.Active:
					// The fraction is truncated by the cast; Target 50 and Progress 12 give 38.
					var spinsLeft = (int)(_booster.Target - _booster.Progress);
					View.SetSpinsText(_pluralTextResolver.Resolve(spinsLeft));
					View.SetSpinsLeft(spinsLeft.ToString());
					if (_isJustPurchased)
					{
						View.ShowAsJustPurchased();
					}
					else
					{
						View.ShowAsPurchased();
					}
					break;
			}
		}

		protected override void OnViewDispose()
		{
			UnsubscribeFromUpdates();
			View.BuyClicked -= OnBuyClicked;
			
			base.OnViewDispose();
		}
	}
}
