/*
 * Resumes an interrupted game. It shows the recovery popup, then reopens the wheels screen with
 * the stored wheel ids if the stored game is not finished. Finally it shows the winning screen and
 * completes with that screen's close result.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Tools.Injection.Containers;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Dialogs;
using BRITEVEX.Viper.Extensions.ErrorHandling;
using BRITEVEX.Viper.Extensions.Scene;
using BRITEVEX.Viper.Extensions.Scene.Lifecycle;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Recovery.Presenter;
using BRITEVEX.WheelOfStarsV2.Root.Interactor;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.Presenter;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Models;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Presenter;

namespace BRITEVEX.WheelOfStarsV2.Root.Presenter
{
	internal class RecoveryGameFlowPresenter : PresenterBase<WosCloseResult>
	{
		#region construct+dispose

		private readonly IViewContext _viewContext;
		private readonly IRecoveryGameFlowInteractor _interactor;

		public RecoveryGameFlowPresenter(IViewContext viewContext, IRecoveryGameFlowInteractor interactor)
		{
			_viewContext = viewContext;
			_interactor = interactor;
		}
		
		protected override Task OnInitialize()
		{
			// The chain is returned, so a step that fails ends the presenter with that failure;
			// completion comes only from Complete at the end of the chain.
			return AddChild<RecoveryPopupPresenter>()
				.Observe()
				.Then(ShowWheelsScreen)
				.Then(ShowWinningScreen)
				.Then(Complete);
		}

		protected override void OnDispose()
		{
		}
		#endregion

		#region handlers

		private async Task<Unit> ShowWheelsScreen()
		{
			// A finished game skips the wheels and goes straight to the winning screen.
			if (!_interactor.StartFromWheelsScreen)
			{
				return Unit.Nothing;
			}

			var parameter = GetParamsForWheelScreen();
			 // The wheel child's result is awaited but not inspected, so the winning screen
			 // follows however the spin ends.
			 await AddChild<WOSWheelPresenter, WOSWheelPresenter.Parameters>(parameter)
				.ObserveWithResult();


			return Unit.Nothing;
		}

		private async Task<WosCloseResult> ShowWinningScreen(Unit unit)
		{
			return await AddChild<WOSWinningScreenPresenter>().ObserveWithResult();
		}

		private WOSWheelPresenter.Parameters GetParamsForWheelScreen()
		{
			var wheelIds = _interactor.GetWheelIds();
			if (wheelIds == null)
			{
				// Null ids mean the stored wheel count was not two. Throwing here fails the step,
				// which fails the chain.
				throw new Exception("Inconsistent wheels state");
			}

			return new WOSWheelPresenter.Parameters
			{
				Selection = new CardsSelectionModel
				{
					Cards = new int[0],
					CardsAmount = new int[0],
					WheelIds = wheelIds,
					ChooseForMe = false
				},
				IsRecovery = true
			};
		}
		#endregion
	}
}
