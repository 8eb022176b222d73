/*
 * Declares the collect popup view: Opened and ButtonClicked events, a container for reward icons,
 * and calls that choose the title, the dash ordinal from first to sixth, the button, the
 * background and effects.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Common.View.Collect
{
	public interface IDashesCollectPopup : IPresenterView
	{
		event Action Opened;
		event Action ButtonClicked;
		ContainerNode RewardIconsContainer { get; }
		void PlaySound();
		void WithSpecialBackground();
		void ShowBackground();
		void CloseCollectPopup();
		/// <summary>
		/// Only this member and ShowMilestoneTitle return a Task, so only these two can be awaited
		/// before the next step.
		/// </summary>
		Task ShowAnimatedCheckMark();
		void ShowConfetti();
		void AsAllCompleted();
		void AsFirstDash();
		void AsSecondDash();
		void AsThirdDash();
		void AsFourthDash();
		void AsFifthDash();
		void AsSixthDash();
		void AsDashCompleted();
		void ShowContinueButton();
		void ShowCollectButton();
		void EnableAutoClose();
		void HideButton();
		void ShowSuperDashTitle();
		Task ShowMilestoneTitle();
		void HideTitle();
		void SetNextDashDescription(string description);
		/// <summary>
		/// Omitting the argument passes true.
		/// </summary>
		void ShowNextDashType(bool isSuper = true);
	}
}
