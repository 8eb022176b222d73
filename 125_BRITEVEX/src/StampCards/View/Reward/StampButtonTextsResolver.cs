/*
 * Picks which stamp mini-game button text animation to play. It asks the state provider for a
 * state from the target stamp count and a stamp count, then calls the matching show method on the
 * given texts object. Preview and initial calls look at a single state. The final call compares
 * the state before and after the new stamps to choose a transition. A state that a switch does not
 * list leaves the texts unchanged.
 */
using BRITEVEX.StampCards.View.Provider;
using BRITEVEX.StampCards.View.Reward.Interfaces;

namespace BRITEVEX.StampCards.View.Reward
{
	public class StampButtonTextsResolver : IStampButtonTextsResolver
	{
		private readonly IStampMiniGameButtonStateProvider _stateProvider;

		public StampButtonTextsResolver(IStampMiniGameButtonStateProvider stateProvider)
		{
			_stateProvider = stateProvider;
		}

		public void ResolveRestoring(IStampMiniGameButtonTexts buttonTexts)
		{
			// Restoring ignores the counts and never asks the provider.
			buttonTexts.ShowPressToPlayRestoringButton();
		}

		public void ResolvePreview(IStampMiniGameButtonTexts buttonTexts, int targetStamps, int previousStamps)
		{
			
			// Each listed state maps to a "keep stamping" variant; PressToPlay is not listed, so
			// it shows nothing here.
			var state = _stateProvider.GetState(targetStamps, previousStamps);

			switch (state)
			{
				case StampMiniGameButtonState.LastStamp:
					buttonTexts.ShowFromLastToKeepStampingButton();
					break;

				case StampMiniGameButtonState.HalfWayThere:
					buttonTexts.ShowFromHalfToKeepStampingButton();
					break;

				case StampMiniGameButtonState.FillToPlay:
					buttonTexts.ShowFromFillToKeepStampingButton();
					break;
			}
		}

		public void ResolveInitialRegular(IStampMiniGameButtonTexts buttonTexts, int targetStamps,
			int previousStamps)
		{
			// The same states as in the preview map to static, non-transition buttons.
			var state = _stateProvider.GetState(targetStamps, previousStamps);

			switch (state)
			{
				case StampMiniGameButtonState.LastStamp:
					buttonTexts.ShowLastStampStaticButton();
					break;

				case StampMiniGameButtonState.HalfWayThere:
					buttonTexts.ShowHalfStaticButton();
					break;

				case StampMiniGameButtonState.FillToPlay:
					buttonTexts.ShowFillToPlayStaticButton();
					break;
			}
		}

		public void ResolveFinalRegular(IStampMiniGameButtonTexts buttonTexts, int targetStamps, int previousStamps,
			int currentStamps)
		{
			// The next state uses currentStamps and the previous state uses previousStamps, both
			// against the same target.
			var nextState = _stateProvider.GetState(targetStamps, currentStamps);
			var previousState = _stateProvider.GetState(targetStamps, previousStamps);

			switch (nextState)
			{
				case StampMiniGameButtonState.PressToPlay:
					buttonTexts.ShowPlayMiniGameButton();
					break;

				case StampMiniGameButtonState.LastStamp:
					// LastStamp reached from FillToPlay plays fill-to-last; reached from any other
					// earlier state, including HalfWayThere, it plays half-to-last.
					if (previousState == StampMiniGameButtonState.FillToPlay)
					{
						buttonTexts.ShowFromFillToLastStampButton();
					}
					else
					{
						buttonTexts.ShowFromHalfToLastButton();
					}
					break;

				case StampMiniGameButtonState.HalfWayThere:
					// HalfWayThere always plays fill-to-half, whatever the earlier state was.
					buttonTexts.ShowFromFillToHalfButton();
					break;

				case StampMiniGameButtonState.FillToPlay:
					// Going from HalfWayThere back to FillToPlay plays the half-to-fill
					// transition; staying in FillToPlay, or arriving from any other state, plays
					// keep stamping.
					if (previousState == StampMiniGameButtonState.HalfWayThere)
					{
						buttonTexts.ShowFromHalfToFillStampButton();
					}
					else
					{
						buttonTexts.ShowFromFillToKeepStampingButton();
					}
					break;
			}
		}
	}
}
