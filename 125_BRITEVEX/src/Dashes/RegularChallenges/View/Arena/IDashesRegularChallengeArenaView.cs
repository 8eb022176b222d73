/*
 * Declares the regular challenge arena view: events for collect, rewards clicks and screen
 * touches; switches to active, finished, expired, all-completed and empty states; progress, limit,
 * timer and count texts; a rewards panel, a gift box and a two-step tutorial.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.RegularChallenges.View.Arena
{
	public interface IDashesRegularChallengeArenaView : IPresenterView
	{
		event Action Collect;
		event Action RewardsClicked;
		event Action ScreenTouched;
		void SetChallengesCount(string count);
		void SwitchToActiveState();
		void SwitchToFinishedState();
		void SwitchToExpiredState();
		/// <summary>
		/// Progress and target arrive as two floats rather than one ratio.
		/// </summary>
		void SetProgress(float progress, float target);
		void SetProgressText(string progressText);
		void SetChallengeDescription(string description);
		void ShowLimit();
		void HideLimit();
		void SetLimitText(string spinsLimitText);
		/// <summary>
		/// Omitting the argument passes true.
		/// </summary>
		void ShowRewards(bool withAbilityToClose = true);
		Task HideRewards();
		void DisableRewards();
		void SetTime(string timeString);
		ContainerNode RewardsContainer { get; }
		ContainerNode SpinsLeftTexts { get; }
		string DaysTemplate { get; }
		void SwitchToAllCompletedState();
		/// <summary>
		/// Step one returns a Task and step two does not, so only step one can be awaited.
		/// </summary>
		Task ShowTutorialStepOne();
		void ShowTutorialStepTwo();
		void SetCustomGiftBox(System.IO.Stream stream);
		void HideGiftBox();
		void ShowGiftBox();
		void SwitchToEmptyState();
		void ShowTimer();
		void HideTimer();
		void HideChallengesCount();
		void ShowChallengesCount();
	}
}
