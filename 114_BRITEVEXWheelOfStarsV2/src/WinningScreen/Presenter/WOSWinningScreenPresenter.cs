/*
 * Drives the winning screen popup and reports how it should close. On initialize it hooks the
 * collect button, fills the view from the interactor's reward and shows the popup; any failure in
 * that chain goes to ShowError. Collecting runs the interactor's collect under an overlay, plays
 * the coin animation as a child presenter, then completes with the close action and machine id
 * from the collect result. Errors are logged and shown through a child error presenter, then end
 * in a None close result.
 */
using SF.Common;
using SF.Common.Core.Async;
using SF.Common.UI;
using SF.Common.View;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Error;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Models;
using System;
using System.Threading.Tasks;
using Autofac;
using Core;
using Core.Utils;
using BRITEVEX.Contracts.Machines;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Interactor;
using XLog;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Presenter
{
    internal class WOSWinningScreenPresenter : PresenterBase<WosCloseResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WOSWinningScreenPresenter");
        
        private readonly IViewContext _viewContext;
        private readonly View.IWOSWinningScreenView _winningScreenView;
        private readonly IWOSWinningScreenInteractor _winningScreenInteractor;
        private readonly IOverlay _overlay;

        public WOSWinningScreenPresenter(
            IViewContext viewContext,
            View.IWOSWinningScreenView winningScreenView,
            IWOSWinningScreenInteractor winningScreenInteractor,
            IOverlay overlay)
        {
            _viewContext = viewContext;
            _winningScreenView = winningScreenView;
            _winningScreenInteractor = winningScreenInteractor;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            // The button is hooked before the chain starts, so it responds as soon as the popup
            // appears.
            Subscribe();
            
            // This chain is not awaited. OnInitialize returns at once while setup, show and
            // completion proceed, each bound to DisposeToken.
            Observable.FromAsync(Setup)
                .Then((_) => ShowPopup())
                .Then(Complete, DisposeToken)
                .Catch(ShowError, DisposeToken);

            return TaskUtils.CompletedTask;
        }

        private Task<Unit> Setup()
        {
            var reward = _winningScreenInteractor.Reward;
            
            _winningScreenView.SetCoinsAmount(reward.CoinsAmount);
            _winningScreenView.SetPrizesCount(reward.AdditionalRewards.Length);
            
            // At most two extra rewards get icons. With three or more, only indices 0 and 1 are
            // shown, and with zero both slots are left untouched.
            if (reward.AdditionalRewards.Length == 1)
            {
                InitializeAdditionalRewardView(0);
            }
            else if (reward.AdditionalRewards.Length >= 2)
            {
                InitializeAdditionalRewardView(0);
                InitializeAdditionalRewardView(1);
            }
            
            return Task.FromResult(Unit.Nothing);
        }

        private Task<OperationResult<bool>> ShowPopup()
        {
            return _viewContext.Show<bool, AbstractNode>(_winningScreenView, DisposeToken);
        }

        private void InitializeAdditionalRewardView(int index)
        {
            var reward = _winningScreenInteractor.Reward;
            
            // A game-mania reward without a machine icon leaves its slot as it is. Any other
            // reward loads its icon from its URL.
            if (reward.AdditionalRewards[index].IsGameMania)
            {
                if (reward.AdditionalRewards[index].MachineIcon != null)
                {
                    _winningScreenView.SetGameManiaIcon(reward.AdditionalRewards[index].MachineIcon, index);
                }
            }
            else
            {
                _winningScreenView.SetDynamicIcon(reward.AdditionalRewards[index].AdditionalIconUrl, index);
            }
        }

        private void Subscribe()
        {
            _winningScreenView.CollectClicked += OnCollectButtonClicked;
        }

        private void Unsubscribe()
        {
            _winningScreenView.CollectClicked -= OnCollectButtonClicked;
        }

        private async void OnCollectButtonClicked()
        {
            // The button is disabled and unhooked before the await, so a second click cannot start
            // another collect while this one is running.
            _winningScreenView.DisableCollect();
            Unsubscribe();
            _overlay.ShowOverlay();
            // The child view context is tied to DisposeToken, so any views opened during collect
            // share this screen's lifetime.
            var validationResult = await _winningScreenInteractor.Collect(_viewContext.CreateChild(DisposeToken), DisposeToken);
            _overlay.HideOverlay();
            
            // On failure no coins animate, and ShowError completes the screen with None.
            if (!validationResult.Success)
            {
                await ShowError(new AppException("Reward is not available"));
                return;
            }
            
            // Awaiting the child's Observe holds completion until the coin animation finishes, or
            // until it is skipped for an insignificant amount.
            await AddChild<WOSWinningScreenCollectCoinsPresenter, CoinsAnimationParams>(new CoinsAnimationParams(_winningScreenView.CoinsBounds, 
                _winningScreenInteractor.Reward.CoinsAmount, _winningScreenInteractor.RealBalance)).Observe();
            
            Complete(new WosCloseResult(validationResult.CloseAction, validationResult.MachineId));
        }

        protected override void OnDispose()
        {
            // Calling this again after a collect click is harmless, because removing a handler
            // that is not attached does nothing.
            Unsubscribe();
        }
        
        private Task<Unit> ShowError(Exception ex)
        {
            // After the error presenter closes, the screen completes with None, so an error never
            // opens a machine.
            Log.Error(ex.Message, ex);
            
            return AddChild<ErrorPresenter, Exception>(ex, ConfigureContainer).Observe()
                .Then(() => Complete(new WosCloseResult(WOSCloseAction.None)), DisposeToken);
        }
        
        private void ConfigureContainer(ContainerBuilder builder)
        {
            // ExternallyOwned stops the child container from disposing this context; its lifetime
            // follows DisposeToken instead.
            builder.RegisterInstance(_viewContext.CreateChild(DisposeToken)).As<IViewContext>().ExternallyOwned();
        }
    }
}
