/*
 * Drives the full-raid popup. On construction it writes the pre-raid coin text from the model's
 * before-raid rewards. Afterwards callers hand it prepared SKU icon lists for the before, after
 * and stolen sections, or ask it to close the popup, and each of these methods forwards straight
 * to the view.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using BRITEVEX.CasinoGuard.Raid.Model;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.CasinoGuard.Raid.Presenter.Interface;

namespace BRITEVEX.CasinoGuard.Raid.Presenter
{
	public class CasinoGuardFullRaidPresenter : PresenterBase<ICasinoGuardFullRaidPopup>
	{
		public CasinoGuardFullRaidPresenter(PresenterParameters parameters, CasinoGuardRaidModel raidModel) : base(parameters)
		{
			View.SetWasCoins(CasinoGuardViewExtensions.GetCoinPrizeText(raidModel.BeforeRaidRewards));
		}

		public void AddBeforeRewardsSkuIcons(List<AbstractNode> skuIcons)
		{
			View.AddBeforeRewardsSkuIcons(skuIcons);
		}

		public void AddAfterRaidRewardIcons(List<AbstractNode> skuIcons)
		{
			View.AddAfterRaidSkuIcons(skuIcons);
		}

		public void AddStolenSkuIcons(List<AbstractNode> skuIcons)
		{
			View.AddStolenSkuIcons(skuIcons);
		}

		public void ClosePopup()
		{
			View.ClosePopup();
		}
	}
}
