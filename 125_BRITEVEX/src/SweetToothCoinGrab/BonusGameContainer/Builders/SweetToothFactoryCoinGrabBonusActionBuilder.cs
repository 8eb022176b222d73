/*
 * Builds the SweetTooth coin-grab animations. Start and restore show a popup with the formatted
 * repeat-win amount, a click adds nothing, and the click response dispatches the respins reward
 * and then waits for the popup to hide. The preview stores which show/hide state pair to use, so
 * the click response depends on a preview having run on the same instance first.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Models;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Builders
{
	using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

	public class SweetToothFactoryCoinGrabBonusActionBuilder : IMinigameActionBuilder<SweetToothFactoryCoinGrabBonusStartModel, SweetToothFactoryCoinGrabBonusClickModel>
	{
		/// <summary>
		/// Formats the repeat-win amount written into txt_repeatWin.
		/// </summary>
		private readonly IValueFormatter _simpleDigitRangeFormatter = new ShortRangeFormatContainer();
		/// <summary>
		/// Both fields are set together by GetPopupState, so the hide state always matches the show
		/// state the preview used.
		/// </summary>
		private string _startPopupState = string.Empty;
		private string _endPopupState = string.Empty;

		public AbstractIntervalAction BuildStartAnimation(SweetToothFactoryCoinGrabBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return this.ShowGamePreview(dto, actionFactoryContainer);
		}

		public AbstractIntervalAction BuildRestoreAnimation(SweetToothFactoryCoinGrabBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			return this.ShowGamePreview(dto, actionFactoryContainer);
		}

		public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
		{
			// A zero-duration empty action, so the click itself adds no animation.
			return new EmptyIntervalAction(0);
		}

		public AbstractIntervalAction BuildClickResponseAnimation(SweetToothFactoryCoinGrabBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			// Because this is a series, the respins event is dispatched before the wait for the
			// main object's hide state begins.
			var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
			animationBuilder.Event.DispatchEvent("BonusGameRespinsGiven", dto.ReSpinsRewardDataDto);
			animationBuilder.State.WaitState("main", this._endPopupState);

			return animationBuilder.Build();
		}

		private AbstractIntervalAction ShowGamePreview(SweetToothFactoryCoinGrabBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
		{
			this.GetPopupState(dto);
			// A parallel builder starts the text change and the main state change together instead
			// of one after the other.
			var animationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
			animationBuilder.Text.ChangeText("txt_repeatWin", this._simpleDigitRangeFormatter.Format(dto.RepeatWinAmount));
			animationBuilder.State.ChangeState("main", this._startPopupState, false);

			return animationBuilder.Build();
		}

		private void GetPopupState(SweetToothFactoryCoinGrabBonusStartModel dto)
		{
			// LastCoinGrab true gives show1 now and hide1 later; false gives show0 and hide0.
			this._startPopupState = dto.LastCoinGrab ? "show1" : "show0";
			this._endPopupState = dto.LastCoinGrab ? "hide1" : "hide0";
		}
	}
}
