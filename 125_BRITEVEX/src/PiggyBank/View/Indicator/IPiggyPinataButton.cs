/*
 * Contract for the piggy/pinata button view. It exposes the underlying ButtonNode and methods that
 * lock, unlock and animate it.
 */
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.PiggyBank.View.Indicator
{
	/// <summary>
	/// Piggy/pinata button
	/// </summary>
	public interface IPiggyPinataButton : IPresenterView
	{
		ButtonNode PiggyBtn { get; }

		void SpinAnimation();

		void UnlockBtn();

		void LevelUpAnimation();

		void HideSleepingPiggy();

		void LockBtn();

		void ShowSleepingPiggy();
	}
}
