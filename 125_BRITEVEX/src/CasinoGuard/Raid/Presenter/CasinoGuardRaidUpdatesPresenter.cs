/*
 * Configures the raid-updates view. The parameters class carries the used jar count and how well
 * the stash was protected. The constructor writes the jar count and selects the matching
 * saved-all, saved-some or saved-none view state. Callers then supply the previous coin amount and
 * the icon lists, and each icon method also switches its section between coins-only and
 * coins-with-SKUs layouts.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Raid.Presenter.Interface;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Raid.Presenter
{
	public class CasinoGuardRaidUpdatePresenterParams
	{
		public readonly int UsedJars;
		public readonly CasinoGuardRaidUpdateType UpdateType;

		public CasinoGuardRaidUpdatePresenterParams(int usedJars, CasinoGuardRaidUpdateType updateType)
		{
			UsedJars = usedJars;
			UpdateType = updateType;
		}
	}

	public class CasinoGuardRaidUpdatesPresenter : PresenterBase<ICasinoGuardRaidUpdatesView>
	{
		public CasinoGuardRaidUpdatesPresenter(PresenterParameters parameters, CasinoGuardRaidUpdatePresenterParams presenterParams) : base(parameters)
		{
			View.SetJarsCount(presenterParams.UsedJars);
			// An update type not listed here leaves the view in whatever result state it already
			// has.
			switch (presenterParams.UpdateType)
			{
				case CasinoGuardRaidUpdateType.NotProtected:
					View.SavedNoneState();
					break;
				case CasinoGuardRaidUpdateType.PartiallyProtected:
					View.SavedSomeState();
					break;
				case CasinoGuardRaidUpdateType.FullyProtected:
					View.SavedAllState();
					break;
			}
		}

		public void SetPreviousCountAmount(double coins)
		{
			View.SetWasCoinsAmount(CasinoGuardViewExtensions.GetCoinsText(coins));
		}

		public void AddIconsToPreviousReward(List<AbstractNode> icons)
		{
			CasinoGuardViewExtensions.AddSkuIconsToContainer(View.WasIconContainer, icons);
			// Icons are added before the check, so an empty list adds nothing and selects the
			// coins-only layout.
			if (icons.Count > 0)
				View.SetPreviousWithSkus();
			else
				View.SetPreviousWithOnlyCoins();
		}

		public void AddIconsToCurrentReward(List<AbstractNode> icons)
		{
			CasinoGuardViewExtensions.AddSkuIconsToContainer(View.CurrentIconContainer, icons);
			if (icons.Count > 0)
				View.SetCurrentRewardsWithSkus();
			else
				View.SetCurrentRewardsOnlyCoins();
		}
	}
}
