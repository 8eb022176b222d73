/*
 * Contract for the piggy bank indicator. It exposes its scene node for placement, a click event,
 * and methods that switch its visual states.
 */
using Monosyne.Scene.V3;
using System;

namespace BRITEVEX.PiggyBank.View.Indicator
{
	/// <summary>
	/// Piggy bank indicator
	/// </summary>
	public interface IPiggyBankIndicator
	{
		event Action PiggyBankClick;

		AbstractNode IndicatorView { get; }

		void ShowSleepingPiggy();

		void ShowFillingParticle();

		void HideSleepingPiggy();

		void ShowLockedPiggy();

		void ShowUnlockedPiggy();

		void ShowLevelUp();
	}
}
