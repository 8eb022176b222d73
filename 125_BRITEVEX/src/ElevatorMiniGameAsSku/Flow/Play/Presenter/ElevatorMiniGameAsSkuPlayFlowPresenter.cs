/*
 * Presenter for one launch of the elevator mini game from a collected bonus. OnInitialize starts
 * PlayGame without awaiting it and returns at once. PlayGame locks the view context, builds play
 * parameters from the trigger data in FreeSkip mode, and runs the remote ShowElevatorMiniGame
 * command. On success the presenter completes. On an exception it logs the error and completes as
 * well, so the flow always ends.
 */
using System;
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using SF.Common;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.ElevatorMiniGame.Api.Model;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.ElevatorMiniGameAsSku.Common.Popup;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.Play.Presenter
{
    public class ElevatorMiniGameAsSkuPlayFlowPresenter : PresenterBase
    {
        private readonly MiniGamePlayTriggerData _triggerData;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IObservableViewContext _observableViewContext;

        public ElevatorMiniGameAsSkuPlayFlowPresenter(
            MiniGamePlayTriggerData triggerData,
            GenericCommandProxy commandProxy,
            IObservableViewContext observableViewContext)
        {
            _triggerData = triggerData;
            _commandProxy = commandProxy;
            _observableViewContext = observableViewContext;
        }

        protected override Task OnInitialize()
        {
            // Both the success and error continuations are tied to DisposeToken, so disposing the
            // presenter drops them.
            Observable.FromAsync(PlayGame)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> PlayGame()
        {
            Log.Info(LogCategory.Feature | LogCategory.Api, $"The launch of the Elevator mini game was initiated. Source {_triggerData.ActivationSource}");
            
            // The view context stays locked for the whole remote command and is released by the
            // using block, even if the command throws.
            using (IViewContext lockedContext = await _observableViewContext.ViewContext.Lock())
            {
                // The locked context's Id goes into the parameters, so the game is shown in the
                // context that was locked.
                ElevatorMiniGamePlayParameters parameters = new ElevatorMiniGamePlayParameters(lockedContext.Id, _triggerData.HeroId, _triggerData.GameType, _triggerData.ActivationSource, ElevatorMiniGamePlayMode.FreeSkip);
                await _commandProxy.Execute("BRITEVEX.ElevatorMiniGame", "ShowElevatorMiniGame", parameters);
            }

            return Unit.Nothing;
        }

        private Task<Unit> OnException(Exception e)
        {
            Log.Error(LogCategory.Feature | LogCategory.Api, "Elevator miniGame as Sku play flow completed with Exception", e);
            // Complete is called on failure too, so a failed launch still finishes this presenter.
            Complete();
            
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ElevatorMiniGameAsSkuPlayFlowPresenter));
    }
}
