/*
 * Root of the feature. It locks the view context, loads state and assets, and runs the normal or
 * the recovery flow depending on the context's recovery flag. It then sends collected analytics
 * and completes, also opening a machine when the close result asks for one. The locked context is
 * kept in a field, registered into each child's container, and disposed with the presenter. A
 * failure anywhere in the chain sends analytics, logs, and shows the error presenter, which
 * completes the root once it ends.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Modularity;
using SF.Tools.Injection.Containers;
using BRITEVEX.Scene.Common.Loading.Dialog;
using BRITEVEX.Segmentation.API.UI;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Dialogs;
using BRITEVEX.Viper.Extensions.ErrorHandling;
using BRITEVEX.Viper.Extensions.Popup;
using BRITEVEX.Viper.Extensions.Scene;
using BRITEVEX.Viper.Extensions.Scene.Lifecycle;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Common.Analytics.Command;
using BRITEVEX.WheelOfStarsV2.Common.Command;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service;
using BRITEVEX.WheelOfStarsV2.Common.Service.Analytics;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using BRITEVEX.WheelOfStarsV2.Loading.Presenter;
using BRITEVEX.WheelOfStarsV2.Recovery.Presenter;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.Presenter;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Commands;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Models;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Presenter;
using XLog;

namespace BRITEVEX.WheelOfStarsV2.Root.Presenter
{
	internal class WOSRootPresenter : PresenterBase<bool>
	{
		private readonly IViewContext _viewContext;
		private readonly IWOSContext _gameContext;
		private readonly IOpenMachineCommand _openMachineCommand;
		private readonly IWOSSendCollectedAnalyticsCommand _sendCollectedAnalyticsCommand;

		public WOSRootPresenter(
			IViewContext viewContext,
			IOpenMachineCommand openMachineCommand,
			IWOSContext gameContext,
			IWOSSendCollectedAnalyticsCommand sendCollectedAnalyticsCommand)
		{
			_gameContext = gameContext;
			_viewContext = viewContext;
			_openMachineCommand = openMachineCommand;
			_sendCollectedAnalyticsCommand = sendCollectedAnalyticsCommand;
		}
		
		protected override Task OnInitialize()
		{
			// The chain is not returned; OnInitialize finishes at once, and completion comes from
			// CloseFeature or from the error path. Catch sends any failure in the chain to
			// OnError.
			Observable.FromAsync(() => _viewContext.Lock(DisposeToken))
				.Then(SaveLockedViewContext, DisposeToken)
				.Then(LoadStateAndAssets, DisposeToken)
				.Then(StartGameFlow, DisposeToken)
				.Then(SendCollectedAnalytics, DisposeToken)
				.Then(CloseFeature, DisposeToken)
				.Catch<Unit>(OnError, Unit.Nothing, DisposeToken);

			return TaskUtils.CompletedTask;
		}

		protected override void OnDispose()
		{
			_childViewContext?.Dispose();
		}

		/// <summary>
		/// This must run before any AddChild that uses ViewContextConfiguration, otherwise
		/// _childViewContext is still null when it is registered.
		/// </summary>
		private void SaveLockedViewContext(IViewContext viewContext)
		{
			_childViewContext = viewContext;
		}

		private async Task<bool> LoadStateAndAssets(Unit unit)
		{
			// The loading child's bool decides whether the game flow may start.
			var result = await AddChild<WOSLoadingPresenter>(ViewContextConfiguration)
				.ObserveWithResult();
			// The wheel loading child is added with IsSilent and not observed, so the chain moves
			// on without waiting for it.
			AddChild<WOSWheelLoadingPresenter, WOSWheelLoadingPresenter.Parameters>(
				new WOSWheelLoadingPresenter.Parameters { IsSilent = true }
			);
			
			return result;
		}

		private Task<WosCloseResult> SendCollectedAnalytics(WosCloseResult closeResult)
		{
			ExecuteAnalyticsCommand();
			return Task.FromResult(closeResult);
		}

		private void ExecuteAnalyticsCommand()
		{
			_sendCollectedAnalyticsCommand.Execute();
		}

		private async Task<WosCloseResult> StartGameFlow(bool isGameLoaded)
		{
			if (!isGameLoaded)
			{
				// A failed load throws, and the chain routes the exception to OnError.
				throw new Exception("WOS assets or state not loaded");
			}

			if (_gameContext.IsRecovery == false)
			{
				return await AddChild<NormalGameFlowPresenter>(ViewContextConfiguration)
					.ObserveWithResult();
			}

			return await AddChild<RecoveryGameFlowPresenter>(ViewContextConfiguration)
				.ObserveWithResult();
		}

		/// <summary>
		/// None and Close only complete. OpenMachine completes first and then opens the machine
		/// with its id cast to int. Any other action value throws.
		/// </summary>
		private void CloseFeature(WosCloseResult closeResult)
		{
			switch (closeResult.Action)
			{
				case WOSCloseAction.None:
				case WOSCloseAction.Close:
					Complete();
					break;
				case WOSCloseAction.OpenMachine:
					Complete();
					_openMachineCommand.Execute((int) closeResult.MachineId);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void OnError(Exception exception)
		{
			// Collected analytics are also sent on the error path.
			ExecuteAnalyticsCommand();

			Log.Error("WheelOfStarsV2 error", exception);
			AddChild<BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter.ErrorPresenter, Exception>(exception)
				.Observe()
				.Then(Complete);
		}

		private void ViewContextConfiguration(ContainerBuilder builder)
		{
			// ExternallyOwned stops the child container from disposing the locked context;
			// OnDispose releases it instead.
			builder.RegisterInstance(_childViewContext).As<IViewContext>()
				.ExternallyOwned();
		}
		
		#region fields

		private IViewContext _childViewContext;

		private static readonly Logger Log = LogManager.Default.GetLogger("WOSRootPresenter");
		#endregion
	}
}
