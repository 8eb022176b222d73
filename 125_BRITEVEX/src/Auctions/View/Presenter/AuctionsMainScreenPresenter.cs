/*
 * Prepares the auction main screen and reflects bid progress coming from the animation player. It
 * maps formatted asset names to view setters in CustomGraphicAssetsHandlers, so whoever supplies
 * loaded streams can customize the background, podium and SKU image. WithData(gameInfo, infoModel)
 * must precede ShowMainScreen, because TryShowPromotedLabel reads _infoModel.
 * WithData(gamePlayModel, ...) must precede ShowBidding, because it sets the animation config and
 * fills _bidders. Each BidIncreased event turns a percentage into a coin value between InitialBid
 * and BaseCoins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Api.Model.Animation;
using BRITEVEX.Auctions.Api.Model.Extension;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.View.Player;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Presenter
{
	public class AuctionsMainScreenPresenter : PresenterBase<IAuctionsMainScreen>, ICustomizableViewItem
	{
		private readonly IAuctionsAssetsFormatter _formatter;
		private readonly IAuctionsAnimationPlayer _animationPlayer;
		private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();
		private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();
		private readonly Dictionary<int, IAuctionsBidder> _bidders = new Dictionary<int, IAuctionsBidder>();
		
		public event Action Opened = () => { };
		
		private AuctionsInfoModel _infoModel;
		/// <summary>
		/// Starts as Empty rather than null, so a bid event that arrives before the gameplay
		/// WithData reads a placeholder model.
		/// </summary>
		private AuctionsGamePlayModel _gamePlayModel = AuctionsGamePlayModel.Empty;
		public AuctionsMainScreenPresenter(PresenterParameters parameters, IAuctionsAssetsFormatter formatter, 
			IAuctionsAnimationPlayer animationPlayer) 
			: base(parameters)
		{
			_formatter = formatter;
			_animationPlayer = animationPlayer;

			_animationPlayer.BidIncreased += OnBidIncreased;
			View.Opened += OnMainScreenOpened;
		}

		public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
		public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

		private void OnBidIncreased(int bidPercent, bool addSku)
		{
			// A SKU is added only when the event asks for one and the rewards actually contain an
			// extra SKU.
			bool hasSku = addSku && _gamePlayModel.Rewards.HasExtraSku();
			if (bidPercent > 0)
			{
				// The percentage is capped at 100. For example, with InitialBid 1000 and BaseCoins
				// 5000, bidPercent 25 gives 4000*0.25+1000 = 2000, and 150 gives 5000. A zero or
				// negative value skips the bid update.
				float percent = bidPercent >= 100 ? 1 : bidPercent / 100f;
				double bidValue = (_gamePlayModel.BaseCoins - _gamePlayModel.InitialBid) * percent + _gamePlayModel.InitialBid;
				View.SetCurrentBidValue(bidValue);
			}

			if (hasSku)
			{
				View.AddSkuToPrize();
			}

			// UpdateCurrentBid runs once if either change happened and not at all if neither did.
			if (bidPercent > 0 || hasSku)
			{
				View.UpdateCurrentBid();	
			}
		}

		private void OnMainScreenOpened()
		{
			Opened();
		}
		
		public void WithData(AuctionsGameInfoModel gameInfo, AuctionsInfoModel infoModel)
		{
			_infoModel = infoModel;
			View.SetEstimatedValue(gameInfo.EstimatedPrice);
			
			// The final names depend on what the formatter substitutes for {traderLevel};
			// assigning through the indexer replaces any handler already stored under the same
			// name.
			string backgroundAssetName = _formatter.Format("main_screen_background_{traderLevel}");
			string podiumAssetName = _formatter.Format("main_screen_podium_{traderLevel}");
			
			_customGraphicAssetsHandlers[backgroundAssetName] = View.SetCustomBackground;
			_customGraphicAssetsHandlers[podiumAssetName] = View.SetCustomPodium;
		}

		public void WithData(AuctionsGamePlayModel gamePlayModel, AuctionsAnimationConfigModel animationModel, 
			AuctionsBidderView[] bidders)
		{
			_gamePlayModel = gamePlayModel;
			
			_animationPlayer.SetConfig(animationModel);
			SetCustomization();
			
			View.SetCurrentBidValue(_gamePlayModel.InitialBid);
			bidders.Each(AddBidder);
		}

		private void SetCustomization()
		{
			string rewardAssetName = _formatter.FormatReward(_gamePlayModel.Rewards);
			// No SKU image handler is registered when the formatter returns null or empty for
			// these rewards.
			if (!String.IsNullOrEmpty(rewardAssetName))
			{
				_customGraphicAssetsHandlers[rewardAssetName] = View.SetSkuImage;
			}
		}

		private void AddBidder(AuctionsBidderView bidder, int index)
		{
			// Keys start at 1, so the first array element is variation 1. The cast requires every
			// bidder view to implement IAuctionsBidder, or it throws InvalidCastException.
			int bidVariation = index + 1;
			View.PlaceBidder(bidVariation, bidder);
			_bidders[bidVariation] = (IAuctionsBidder) bidder;
		}
		
		protected override void OnViewDispose()
		{
			View.Opened -= OnMainScreenOpened;
			_animationPlayer.BidIncreased -= OnBidIncreased;
			
			base.OnViewDispose();
		}
		
		public void EnableCrowd()
		{
			View.EnableCrowd();
		}

		public Task<Unit> ShowMainScreen()
		{
			// Chains the promoted-label check after Show and converts the result to Task<Unit>
			// that completes with Unit.Nothing.
			return View.Show()
			           .Then(TryShowPromotedLabel)
			           .Then(() => Task.FromResult(Unit.Nothing));
		}

		private void TryShowPromotedLabel()
		{
			if (_infoModel.IsBoosted)
			{
				View.ShowPromoted();
			}
		}

		public Task<Unit> ShowBidding(CancellationToken token)
		{
			// The player gets the view, the 1-based bidder map and the token; the BidIncreased
			// events it raises come back into OnBidIncreased.
			return _animationPlayer.Play(View, _bidders, token);
		}
	}
}
