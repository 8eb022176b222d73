/*
 * Runs the clan preview start flow and completes with a MascotFlowResult. Asset loading and mascot
 * state building start at once as child presenters. They run in parallel while the flow waits for
 * the mascot holder and adds a holder loading animation to it, and then the flow waits for both. A
 * failed asset load completes with CompletedWithError, and an empty state completes with Completed
 * without showing anything. On success it shows the clan lobby preview, hides the loading
 * animation once the preview has initialized, and completes when the preview presenter ends. After
 * each await, the flow returns if it was completed meanwhile.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using BRITEVEX.ClansMascot.Character.Data;
using BRITEVEX.ClansMascot.Character.Holder;
using BRITEVEX.ClansMascot.Character.Loading.Presenter;
using BRITEVEX.ClansMascot.Character.Provider;
using BRITEVEX.ClansMascot.Character.State.Model;
using BRITEVEX.ClansMascot.Character.State.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using XLog;

namespace BRITEVEX.ClansMascot.Character.View.Presenter.PreviewClanFlow
{
    public class ClansMascotStartPreviewPresenter : PresenterBase<MascotFlowResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotStartPreviewPresenter));

        private readonly IMascotCharacterViewContextProvider _mascotCharacterViewContextProvider;

        private IMascotLoadingAnimationPresenter _loadingAnimationPresenter;
        private ContainerNode _mainHolder;
        private MascotStateModel _mascotState;

        public ClansMascotStartPreviewPresenter(IMascotCharacterViewContextProvider mascotCharacterViewContextProvider)
        {
            _mascotCharacterViewContextProvider = mascotCharacterViewContextProvider;
        }

        protected override async Task OnInitialize()
        {
            // Both tasks start before anything is awaited, so they overlap with the holder lookup
            // and the loading animation setup.
            var resourceTask =
                AddChild<ClansMascotClanPreviewAssetsLoadingPresenter>().ObserveWithResult();
            var stateTask = PrepareMascotState();

            _mainHolder = await AddChild<ClansMascotHolderObserverPresenter>().ObserveWithResult();
            // Without a holder there is nowhere to draw, so the flow ends with Unknown.
            if (Completed || _mainHolder == null)
            {
                Complete(MascotFlowResult.Unknown);
                return;
            }

            // This also replaces _mainHolder with the node returned by Show, so the preview goes
            // into the loading animation's intermediate holder when one was created.
            _loadingAnimationPresenter = await AddAndInitMascotHolderPreloader(_mainHolder);
            if (Completed)
            {
                return;
            }

            await Task.WhenAll(resourceTask, stateTask);
            if (Completed)
            {
                return;
            }

            // Both tasks have finished at this point, so reading Result does not block.
            var resourceLoadResult = resourceTask.Result;
            var mascotState = stateTask.Result;

            if (!resourceLoadResult)
            {
                Log.Error("Required resource task result failed.");
                Complete(MascotFlowResult.CompletedWithError);
                return;
            }
            
            // A failed state build ends the flow with Completed rather than CompletedWithError.
            if (!mascotState)
            {
                Log.Error("Required state task result failed.");
                Complete(MascotFlowResult.Completed);
                return;
            }

            await ShowMascotView();
            // This is reached only after the preview presenter has ended, because ShowMascotView
            // awaits Observe.
            Complete(MascotFlowResult.Completed);
        }

        private async Task ShowMascotView()
        {
            var parameters =
                new ClansMascotMainPreviewClanLobbyPresenter.Parameters(_mainHolder);
            var mainPresenter =
                AddChild<ClansMascotMainPreviewClanLobbyPresenter,
                    ClansMascotMainPreviewClanLobbyPresenter.Parameters>(parameters);

            await mainPresenter.ObserveInitialize();
            if (Completed)
            {
                return;
            }

            // The loading animation is hidden only after the preview has initialized, so it stays
            // visible while the character loads.
            _loadingAnimationPresenter?.Hide();
            await mainPresenter.Observe();
        }

        private async Task<bool> PrepareMascotState()
        {
            _mascotState =
                await AddChild<MascotBuildStateMainPresenter>().ObserveWithResult();
            // The state model is kept in a field as well as being reported to the caller as a
            // bool.
            Log.Info($"State received. State:{_mascotState.State}.");

            // Completion of the flow during the state build counts as a failure, the same as an
            // empty state.
            if (_mascotState == MascotStateModel.Empty || Completed)
            {
                Log.Warn($"PrepareState failed. _state={_mascotState}. Completed={Completed}");
                return false;
            }

            return true;
        }

        private async Task<IMascotLoadingAnimationPresenter>
            AddAndInitMascotHolderPreloader(ContainerNode mainHolder)
        {
            var parameters =
                new MascotLoadingAnimationParameters(mainHolder,
                    _mascotCharacterViewContextProvider.GetViewContext());
            var presenter =
                AddChild<MascotHolderLoadingAnimationPresenter, MascotLoadingAnimationParameters>(parameters);

            await presenter.ObserveInitialize();

            if (!Completed)
            {
                // Show is skipped if the flow has completed. It returns the intermediate holder,
                // or the given holder when the animation did not set one up. The presenter is
                // returned in either case.
                _mainHolder = presenter.Show();
            }

            return presenter;
        }

        protected override void OnDispose()
        {
        }
    }
}
