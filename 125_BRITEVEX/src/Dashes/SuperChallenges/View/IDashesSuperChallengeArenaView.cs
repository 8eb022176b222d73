/*
 * Declares the super challenge arena view with the same collect, rewards and touch events as the
 * regular arena, but no limit or count calls, and an extra days-and-hours template.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.SuperChallenges.View
{
	public interface IDashesSuperChallengeArenaView : IPresenterView
	{
		event Action Collect;
		event Action RewardsClicked;
		event Action ScreenTouched;
		void SwitchToActiveState();
		void SwitchToFinishedState();
		void SetProgress(float progress, float target);
		void SetProgressText(string progressText);
		void SetChallengeDescription(string description);
		/// <summary>
		/// Omitting the argument passes true.
		/// </summary>
		void ShowRewards(bool withAbilityToClose = true);
		Task HideRewards();
		void DisableRewards();
		void SetTime(string timeString);
		ContainerNode RewardsContainer { get; }
		string DaysTemplate { get; }
		string DaysAndHoursTemplate { get; }
		void SwitchToEmptyState();
		void SetCustomGiftBox(System.IO.Stream stream);
		void ShowTimer();
		void HideTimer();
		void HideGiftBox();
		void ShowGiftBox();
		/// <summary>
		/// Step one returns a Task and step two does not, so only step one can be awaited.
		/// </summary>
		Task ShowTutorialStepOne();
		void ShowTutorialStepTwo();
	}
}
