/*
 * Declares the arena screen: events for opening, tab clicks and info, nine ContainerNode holders
 * for its parts, and calls to show it, switch tabs and mark rewards available.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.View.Arena
{
	public interface IDashesArenaScreen : IPresenterView
	{
		event Action Opened;
		event Action DashesTabClicked;
		event Action RewardsTabClicked;
		event Action InfoClicked;
		ContainerNode RegularChallengesHolder { get; }
		ContainerNode MomentumHolder { get; }
		ContainerNode DashesBarProgressHolder { get; }
		ContainerNode DashesBarTimerHolder { get; }
		ContainerNode DashesBarPurchasePanelHolder { get; }
		ContainerNode BackgroundHolder { get; }
		ContainerNode DashBarHolder { get; }
		ContainerNode DashRewardTooltipHolder { get; }
		ContainerNode SuperChallengeHolder { get; }
		bool IsScreenStateRewards { get; }
		void Show();
		void ActivateDashesTab();
		void ActivateRewardsTab();
		/// <summary>
		/// Takes a bool, so the same call both enables and disables the rewards tab.
		/// </summary>
		void EnableRewardsTab(bool enabled);
		void ActivateRewardsAvailable();
		void DeactivateRewardsAvailable();
	}
}
