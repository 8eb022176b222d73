/*
 * Runs the start of the clan lobby mascot flow and reports a MascotFlowResult. Lobby assets load
 * and the mascot state is built in parallel while the holder container is awaited, and a loading
 * animation is then shown in that holder. Next the spaceship screen or the mascot screen is
 * chosen. PrepareMascotState fills _mascotState, and the later spaceship and view steps read it
 * only after that task succeeded. The flow completes once the chosen main presenter has finished,
 * or earlier with Unknown, Completed or CompletedWithError when a step fails.
 */
using System;
using System.Threading.Tasks;
using XLog;
using Autofac;
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Data;
using BRITEVEX.ClansMascot.Character.Holder;
using BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Presenter;
using BRITEVEX.ClansMascot.Character.Loading.Presenter;
using BRITEVEX.ClansMascot.Character.Provider;
using BRITEVEX.ClansMascot.Character.State.Model;
using BRITEVEX.ClansMascot.Character.State.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.View.Presenter.ClanLobbyFlow
{
    internal class ClansMascotStartLobbyPresenter :
        PresenterBase<MascotFlowResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger<ClansMascotStartLobbyPresenter>();

        private readonly IMascotCharacterViewContextProvider _mascotCharacterViewContextProvider;
        
        private IMascotLoadingAnimationPresenter _loadingAnimationPresenter;
        /// <summary>
        /// Starts as the holder returned by the observer, then is replaced by what the loading
        /// animation's Show returns; that container is handed to the main presenter.
        /// </summary>
        private ContainerNode _mainHolder;
        private MascotStateModel _mascotState;

        public ClansMascotStartLobbyPresenter(
            IMascotCharacterViewContextProvider mascotCharacterViewContextProvider
        )
        {
            _mascotCharacterViewContextProvider = mascotCharacterViewContextProvider;
        }

        protected override async Task OnInitialize()
        {
            // Both tasks start before the holder wait, so asset loading and state building overlap
            // with it.
            Task<bool> mainResourceTask =
                AddChild<ClansMascotMyClanLobbyAssetsLoadingPresenter>().ObserveWithResult();
            Task<bool> stateTask = PrepareMascotState();

            // A null holder, or completion of this presenter during the wait, ends the flow with
            // Unknown.
            _mainHolder = await AddChild<ClansMascotHolderObserverPresenter>().ObserveWithResult();
            if (Completed || _mainHolder == null)
            {
                Complete(MascotFlowResult.Unknown);
                return;
            }

            _loadingAnimationPresenter = await AddAndInitMascotHolderPreloader(_mainHolder);
            if (Completed)
            {
                return;
            }

            // Both tasks have finished after this await, so reading Result below does not block.
            await Task.WhenAll(mainResourceTask, stateTask);
            if (Completed)
            {
                return;
            }

            bool isResourceTaskSuccess = mainResourceTask.Result;
            bool isStateTaskSuccess = stateTask.Result;

            // Missing assets end the flow with CompletedWithError, whereas a failed state build
            // below ends it with plain Completed, so the two failures report differently.
            if (!isResourceTaskSuccess)
            {
                Log.Error("Required resource task result failed.");
                Complete(MascotFlowResult.CompletedWithError);
                return;
            }

            if (!isStateTaskSuccess)
            {
                Log.Error("Required state task result failed.");
                Complete(MascotFlowResult.Completed);
                return;
            }

            // For any state other than Spaceship this yields true without loading anything.
            bool isSpaceshipResourceSucceeded = await LoadSpaceshipResourceForFirstTutorialStepOnly();
            if (Completed)
            {
                return;
            }
            
            if (!isSpaceshipResourceSucceeded)
            {
                Log.Error("Extra Resource is not ready.");
                Complete(MascotFlowResult.CompletedWithError);
                return;
            }
            
            // ShowView returns only after the main presenter finishes, so Completed is reported at
            // the end of the lobby screen's life, not when it first appears.
            await ShowView();

            Complete(MascotFlowResult.Completed);
        }

        private async Task<bool> LoadSpaceshipResourceForFirstTutorialStepOnly()
        {
            // Short-circuit: when the state is not Spaceship the left side is true and the
            // spaceship assets presenter is never created; otherwise the result is whatever that
            // presenter returns.
            return !(_mascotState.State == MascotState.Spaceship) ||
                   await AddChild<ClansMascotSpaceshipAssetsLoadingPresenter>().ObserveWithResult();
        }

        private async Task ShowView()
        {
            PresenterBase mainPresenter;
            if (_mascotState.State == MascotState.Spaceship)
            {
                mainPresenter = ShowSpaceship();
            }
            else
            {
                mainPresenter = ShowMascotView();
            }

            // The loading animation stays up until the chosen presenter has initialized; then it
            // is hidden and the item-restoring child is added.
            await mainPresenter.ObserveInitialize();
            if (Completed)
            {
                return;
            }

            _loadingAnimationPresenter?.Hide();
            AddChild<MascotItemReceivedRestoringPresenter>();

            // Keeps this flow alive until the main presenter itself finishes.
            await mainPresenter.Observe();
        }

        private ClansMascotMainShipMyClanLobbyPresenter ShowSpaceship()
        {
            var parameters = new ClansMascotMainShipMyClanLobbyPresenter.Parameters(_mainHolder, _mascotState);
            var mainPresenter =
                AddChild<ClansMascotMainShipMyClanLobbyPresenter, ClansMascotMainShipMyClanLobbyPresenter.Parameters>(
                    parameters);
            return mainPresenter;
        }

        private ClansMascotMainMyClanLobbyPresenter ShowMascotView()
        {
            var parameters = new ClansMascotMainMyClanLobbyPresenter.Parameters(_mainHolder);
            var mainPresenter =
                AddChild<ClansMascotMainMyClanLobbyPresenter, ClansMascotMainMyClanLobbyPresenter.Parameters>(
                    parameters);
            return mainPresenter;
        }

        private async Task<bool> PrepareMascotState()
        {
            _mascotState = await AddChild<MascotBuildStateMainPresenter>().ObserveWithResult();
            Log.Info($"State received. State:{_mascotState.State}.");

            // Fails when the built state equals MascotStateModel.Empty or this presenter completed
            // during the build. OnInitialize maps that false result to Completed.
            if (_mascotState == MascotStateModel.Empty || Completed)
            {
                Log.Warn($"PrepareState failed. _state= '{_mascotState}'. Completed = '{Completed}'");
                return false;
            }

            return true;
        }

        private async Task<IMascotLoadingAnimationPresenter> AddAndInitMascotHolderPreloader(ContainerNode mainHolder)
        {
            var loadingParameters =
                new MascotLoadingAnimationParameters(mainHolder, _mascotCharacterViewContextProvider.GetViewContext());
            var presenter =
                AddChild<MascotHolderLoadingAnimationPresenter, MascotLoadingAnimationParameters>(loadingParameters);

            await presenter.ObserveInitialize();
            // Show is called only while this presenter is still active. Its return value replaces
            // _mainHolder, so the main view is attached to the container the animation returns.
            if (!Completed)
            {
                _mainHolder = presenter.Show();
            }

            return presenter;
        }

        protected override void OnDispose()
        {
        }
    }
}
