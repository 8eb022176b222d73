/*
 * Passes a reward's trader level and coin multiplier to the trader-status popup view. The custom
 * asset handler dictionaries start empty and satisfy ICustomizableViewItem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SF.Common.Utils;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Presenter
{
	public class AuctionsTraderStatusPopupPresenter : PresenterBase<Popup.Interface.IAuctionsTraderStatusPopup>, ICustomizableViewItem
	{
		private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();
		private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

		public AuctionsTraderStatusPopupPresenter(PresenterParameters parameters) : base(parameters)
		{
		}

		public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
		public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;

		public void SetData(AuctionsRewardModel reward)
		{
			// reward.SkuData must be non-null; the view gets the trader level as is, and the
			// multiplier only after GetPercentage.
			View.SetData(reward.SkuData.traderLevel, reward.SkuData.coinsMultiplier.GetPercentage());
		}
	}
}
