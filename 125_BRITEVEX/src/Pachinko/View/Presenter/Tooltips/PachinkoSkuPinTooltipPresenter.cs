/*
 * Keeps a reward pin's tooltip text in step with the pin's hit count. SetModel loads the hits,
 * required hits and rewards, SetWin forces the won state, and AddHit counts one hit. The top and
 * bottom text templates are fetched asynchronously only when the won state may have changed, then
 * formatted with the rewards and hits. Disposing the view cancels a token that is passed to every
 * fetch and checked by AddHit before it writes text.
 */
using System;
using System.Linq;
using SF.Common.UI;
using Monosyne.Scene.V3;
using BRITEVEX.Pachinko.View.Pins;
using SF.Common.UI.Presenter;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Tooltips;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Pachinko.View.Presenter.Tooltips
{
	public class PachinkoSkuPinTooltipPresenter : PresenterBase<IPachinkoPinTooltipView>
	{
		private readonly PachinkoTooltipTextProviderFacade _textProvider;
		private readonly CancellationTokenSource _disposeTokenSource;
		
		private int _currentHits;
		private int _totalHits;
		/// <summary>
		/// Starting with an empty array means UpdateTexts always has a rewards array to pass, even
		/// before a model with rewards arrives.
		/// </summary>
		private PachinkoRewardModel[] _currentRewards = new PachinkoRewardModel[0];
		private PachinkoGameMode _currentGameMode;

		/// <summary>
		/// These stay Empty until the first template fetch completes.
		/// </summary>
		private PachinkoTooltipTextTemplate _topTextTemplate = PachinkoTooltipTextTemplate.Empty;
		private PachinkoTooltipTextTemplate _bottomTextTemplate = PachinkoTooltipTextTemplate.Empty;

		public PachinkoSkuPinTooltipPresenter(PresenterParameters parameters, 
			PachinkoTooltipTextProviderFacade textProvider) : base(parameters)
		{
			_textProvider = textProvider;
			_disposeTokenSource = new CancellationTokenSource();
		}

		/// <summary>
		/// With the default counts of 0 and 0 this is already true, so AddHit does nothing until
		/// SetModel sets a required count.
		/// </summary>
		private bool IsRewardWon => _currentHits >= _totalHits;

		public async void AddHit()
		{
			// Once the reward is won, further hits are ignored, so AddHit never raises the count
			// past _totalHits.
			if (IsRewardWon)
			{
				return;
			}

			_currentHits++;
		
			// Only the hit that reaches the total fetches new templates; for example, with a total
			// of 3, going from 2 to 3 hits fetches them, while going from 1 to 2 only reformats.
			if (IsRewardWon)
			{
				await UpdateTextTemplates();
			}

			// The view may have been disposed during the await, and then no text is written.
			if (_disposeTokenSource.IsCancellationRequested)
			{
				return;
			}
		
			UpdateTexts();
		}

		public async Task SetModel(PachinkoRewardPinModel pinModel, PachinkoGameMode gameMode)
		{
			_totalHits = pinModel.RequiredHits;
			_currentHits = pinModel.Hits;
			
			var itemRewards = pinModel.Rewards;
			
			// With no rewards, the hit counts are still stored, but the rewards, the mode and the
			// texts keep their earlier values.
			if (itemRewards.Length == 0)
			{
				return;
			}
			
			_currentRewards = itemRewards;
			_currentGameMode = gameMode;
			
			await UpdateTextTemplates();
			UpdateTexts();
		}

		private async Task UpdateTextTemplates()
		{
			var isDeluxe = _currentGameMode == PachinkoGameMode.Deluxe;

			// The two fetches run one after the other, and both see the IsRewardWon value from the
			// time of the call.
			_topTextTemplate = await _textProvider.GetTopTooltipText(_currentRewards, IsRewardWon, isDeluxe, _disposeTokenSource.Token, View);
			_bottomTextTemplate = await _textProvider.GetBottomTooltipText(_currentRewards, IsRewardWon, isDeluxe, _disposeTokenSource.Token, View);
		}

		public async Task SetWin()
		{
			_currentHits = _totalHits;

			await UpdateTextTemplates();
			UpdateTexts();
		}

		private void UpdateTexts()
		{
			// SetModel can store more hits than required, so the shown count is clamped; for
			// example, 5 hits out of 3 display as 3.
			var effectiveHitsCount = Math.Min(_totalHits, _currentHits);
			var topText = _textProvider.FormatString(_topTextTemplate, _currentRewards, _totalHits, effectiveHitsCount, View, IsRewardWon);
			var bottomText = _textProvider.FormatString(_bottomTextTemplate, _currentRewards, _totalHits, effectiveHitsCount, View, IsRewardWon);

			View.SetTopText(topText);
			View.SetBottomText(bottomText);
		}

		public void DisableTooltip()
		{
			View.DisableTooltip();
		}

		public void EnableTooltip()
		{
			View.EnableTooltip();
		}

		protected override void OnViewDispose()
		{
			base.OnViewDispose();
			
			// Cancelling after the base cleanup stops pending template fetches and the text update
			// in AddHit.
			_disposeTokenSource.Cancel();
		}
	}
}
