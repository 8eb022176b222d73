/*
 * Runs a normal game as one chain of child screens. The card-selection presenter is created first.
 * The inner circle, title, intro and tutorial screens then run one at a time, each awaited before
 * the next, while that presenter is passed along unchanged. The chain then waits for the selection
 * and spins the wheels with it. The winning screen appears only after a successful spin, and its
 * close result completes the presenter. A missing selection or a failed spin short-circuits to a
 * result with action None and machine id -1.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.Utils;
using SF.Tools;
using SF.Tools.Injection.Containers;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Dialogs;
using BRITEVEX.Viper.Extensions.ErrorHandling;
using BRITEVEX.Viper.Extensions.Scene;
using BRITEVEX.Viper.Extensions.Scene.Lifecycle;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.InnerCircleScreen.Presenter;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Presenter;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Tutorial.Presenter;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.TitleScreen.Presenter;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.Presenter;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Models;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Presenter;

namespace BRITEVEX.WheelOfStarsV2.Root.Presenter
{
	internal class NormalGameFlowPresenter : PresenterBase<WosCloseResult>
	{
		#region construct+dispose
		
		protected override Task OnInitialize()
		{
			// The card-selection child is added before the intermediate screens so its result can
			// be awaited after them.
			return AddCardsSelectionPresenter()
				.Then(ShowInnerCircleScreen)
				.Then(ShowTitleScreen)
				.Then(ShowIntroScreen)
				.Then(ShowTutorialScreen)
				.Then(WaitCardsSelectionScreenComplete)
				.Then(ShowWheelsScreen)
				.Then(ShowWinningScreen)
				.Then(Complete);
		}

		protected override void OnDispose()
		{
		}
		
		#endregion

		#region handlers

		/// <summary>
		/// Each screen helper has the same shape: it awaits its child until the child ends, then
		/// returns the incoming presenter untouched so the next Then step receives it.
		/// </summary>
		private async Task<PresenterBase<CardsSelectionModel>> ShowIntroScreen(
			PresenterBase<CardsSelectionModel> presenterBase)
		{
			await AddChild<IntroScreenPresenter>().Observe();

			return presenterBase;
		}

		private async Task<PresenterBase<CardsSelectionModel>> ShowTitleScreen(
			PresenterBase<CardsSelectionModel> presenterBase)
		{
			await AddChild<WOSTitleScreenPresenter>().Observe();

			return presenterBase;
		}

		private async Task<PresenterBase<CardsSelectionModel>> ShowInnerCircleScreen(
			PresenterBase<CardsSelectionModel> presenterBase)
		{
			await AddChild<InnerCircleScreenPresenter>().Observe();

			return presenterBase;
		}

		private async Task<PresenterBase<CardsSelectionModel>> ShowTutorialScreen(
			PresenterBase<CardsSelectionModel> presenterBase)
		{
			await AddChild<TutorialPresenter>().Observe();

			return presenterBase;
		}

		private Task<CardsSelectionScreenPresenter> AddCardsSelectionPresenter()
		{
			// AddChild returns synchronously here; wrapping it in a completed task lets it start
			// the Then chain.
			return Task.FromResult(AddChild<CardsSelectionScreenPresenter>());
		}

		private async Task<CardsSelectionModel> WaitCardsSelectionScreenComplete(
			PresenterBase<CardsSelectionModel> presenterBase)
		{
			var selection = await presenterBase.ObserveWithResult();

			return selection;
		}

		private async Task<bool> ShowWheelsScreen(CardsSelectionModel selection)
		{
			// With no selection the wheels are skipped, and ShowWinningScreen then receives false.
			if (selection == null)
			{
				return false;
			}

			var parameter = new WOSWheelPresenter.Parameters
			{
				Selection = selection,
				IsRecovery = false
			};

			var wheelChild = await AddChild<WOSWheelPresenter, WOSWheelPresenter.Parameters>(parameter)
				.ObserveWithResult();

			// The spin counts as done only when the child reports no exception and its SpinResult
			// is true.
			return wheelChild.Exception == null && wheelChild.SpinResult;
		}

		private async Task<WosCloseResult> ShowWinningScreen(bool spinDone)
		{
			if (!spinDone)
			{
				// Machine id -1 goes with action None when no winning screen was shown.
				return new WosCloseResult(WOSCloseAction.None, -1);
			}

			return await AddChild<WOSWinningScreenPresenter>().ObserveWithResult();
		}
		#endregion
	}
}
