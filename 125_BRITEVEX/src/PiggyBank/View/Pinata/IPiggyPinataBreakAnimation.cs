/*
 * Contract for the view that plays the piggy and pinata break animations. It exposes its three
 * buttons, the reward text node and the frame pulse. Numbered step methods drive each break
 * sequence, and events report when the reward text jump starts and ends, a back press, the end of
 * a hand animation loop, and the end of the fade.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.PiggyBank.View.Pinata
{
	/// <summary>
	/// Piggy Pinata Break Animation
	/// </summary>
	public interface IPiggyPinataBreakAnimation : IPresenterView
	{
		event Action RewardTextJumpStarted;

		event Action RewardTextJumpEnded;

		event Action BackPressed;

		event Action HandAnimationLoopFinished;

		event Action FadeFinished;

		ButtonNode PiggyButton { get; }

		ButtonNode PinataButton { get; }

		ButtonNode CloseButton { get; }

		AbstractTextRendererNode RewardText { get; }

		IFramePulse FramePulse { get; }

		void PigBreak1();

		void PigBreak2();

		void PigBreak3();

		void PigBreak4();

		void PigBreak5();

		void PinataBreak1();

		void PinataBreak2();

		void ShowCloseButton();

		void StopHandAnimation();

		void ResetPinataFullIndication();

		void FadeToBlack();
	}
}
