/*
 * Runs the start of the mascot items page flow and reports a MascotFlowResult. A screen loading
 * animation is shown first. Asset loading and a combined preparation of state, payment data and
 * items tutorial then run in parallel while the holder container is awaited. On success the main
 * items page presenter is created, the loading animation is hidden once that presenter has
 * initialized, and the flow completes after it finishes. OnDispose also hides the loading
 * animation, which covers exits before the page was shown.
 */
using System;
using System.Threading.Tasks;
using XLog;
using Autofac;
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Data;
using BRITEVEX.ClansMascot.Character.Holder;
using BRITEVEX.ClansMascot.Character.Loading.Presenter;
using BRITEVEX.ClansMascot.Character.Provider;
using BRITEVEX.ClansMascot.Character.State.Model;
using BRITEVEX.ClansMascot.Character.State.Presenter;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.ClansMascot.Common.Command;
using BRITEVEX.ClansMascot.Common.Storage;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.View.Presenter.ItemsPageFlow
{
    public class ClansMascotStartItemPagePresenter :
        PresenterBase<MascotFlowResult>
    {
        private readonly IMascotCharacterViewContextProvider _mascotCharacterViewContextProvider;
        private readonly IUpdateMascotTutorialInfoCommand _updateItemsTutorialInfoCommand;
        private readonly IClansMascotStorage _mascotStorage;
        private readonly IClansMascotCharacterContext _mascotContext;

        private static readonly Logger Log = LogManager.Default.GetLogger<ClansMascotStartItemPagePresenter>();

        private IMascotLoadingAnimationPresenter _loadingAnimationPresenter;
        private ContainerNode _mascotHolder;
        private MascotStateModel _mascotState;

        public ClansMascotStartItemPagePresenter(
            IMascotCharacterViewContextProvider mascotCharacterViewContextProvider,
            IUpdateMascotTutorialInfoCommand updateItemsTutorialInfoCommand,
            IClansMascotStorage mascotStorage,
            IClansMascotCharacterContext mascotContext
        )
        {
            _mascotCharacterViewContextProvider = mascotCharacterViewContextProvider;
            _updateItemsTutorialInfoCommand = updateItemsTutorialInfoCommand;
            _mascotStorage = mascotStorage;
            _mascotContext = mascotContext;
        }

        protected override async Task OnInitialize()
        {
            // Shown before anything is awaited, so the loading animation covers the whole wait.
            _loadingAnimationPresenter = AddAndInitMascotScreenPreloader();

            Task<bool> resourceTask =
                AddChild<ClansMascotItemsPageAssetsLoadingPresenter>().ObserveWithResult();
            // Both tasks start before the holder wait and run alongside it.
            Task<MascotFlowResult> stateTask = PrepareMascotStateAndPaymentData();

            _mascotHolder = await AddChild<ClansMascotHolderObserverPresenter>().ObserveWithResult();
            // A null holder or early completion ends the flow with Unknown. The two started tasks
            // are not awaited on this path.
            if (Completed || _mascotHolder == null)
            {
                Complete(MascotFlowResult.Unknown);
                return;
            }

            await Task.WhenAll(resourceTask, stateTask);
            
            if (Completed)
            {
                return;
            }
            
            if (!resourceTask.Result)
            {
                Log.Error("Required resource task result failed.");
                Complete(MascotFlowResult.CompletedWithError);
                return;
            }

            // Only CompletedWithError from the state task stops the flow. Unknown, which is
            // returned for an empty state, still leads to the page being shown.
            if (stateTask.Result == MascotFlowResult.CompletedWithError)
            {
                Log.Error("Required state task result failed.");
                Complete(MascotFlowResult.CompletedWithError);
                return;
            }

            await ShowItemsPageView();

            Complete(MascotFlowResult.Completed);
        }

        private async Task ShowItemsPageView()
        {
            var mainPresenter =
                AddChild<ClansMascotMainItemPagePresenter, ClansMascotMainItemPagePresenter.Parameters>(
                    new ClansMascotMainItemPagePresenter.Parameters(_mascotHolder));
            await mainPresenter.ObserveInitialize();
            if (Completed)
            {
                return;
            }

            // Hidden only after the page presenter has initialized; Observe then keeps this flow
            // running until the page presenter finishes.
            _loadingAnimationPresenter?.Hide();
            
            await mainPresenter.Observe();
        }

        private async Task<MascotFlowResult> PrepareMascotStateAndPaymentData()
        {
            // Payment data and the items tutorial update start before the state is built, so all
            // three run concurrently.
            Task<MascotFlowResult> paymentInfoTask =
                AddChild<PrepareMascotPaymentDataPresenter>().ObserveWithResult();

            // The tutorial template name comes from the stored mascot info for this clan. Each run
            // passes a fresh Guid string along with DisposeToken.
            string templateId = _mascotStorage.GetClansMascotInfoModel(_mascotContext.ClanId).ItemPageTutorialName;
            Task<bool> itemTabTutorialTask =
                _updateItemsTutorialInfoCommand.Execute(templateId, MascotTutorialType.ItemPage, Guid.NewGuid().ToString(), DisposeToken);

            _mascotState = await AddChild<MascotBuildStateMainPresenter>().ObserveWithResult();
            Log.Info($"State received. State:{_mascotState.State}.");

            // On an empty state or early completion this returns Unknown without waiting for the
            // payment and tutorial tasks.
            if (_mascotState == MascotStateModel.Empty || Completed)
            {
                Log.Warn($"PrepareState failed. _state={_mascotState}. Completed={Completed}");
                return MascotFlowResult.Unknown;
            }

            await Task.WhenAll(paymentInfoTask, itemTabTutorialTask);
            if (Completed)
            {
                return MascotFlowResult.Unknown;
            }

            // The boolean result of the tutorial update is not inspected. A CompletedWithError
            // payment result becomes CompletedWithError, and any other payment result becomes
            // Completed.
            return paymentInfoTask.Result == MascotFlowResult.CompletedWithError
                ? MascotFlowResult.CompletedWithError
                : MascotFlowResult.Completed;
        }

        private IMascotLoadingAnimationPresenter AddAndInitMascotScreenPreloader()
        {
            // The first parameter is null for this screen loader; the view context comes from the
            // provider.
            var loadingParameters =
                new MascotLoadingAnimationParameters (null,
                    _mascotCharacterViewContextProvider.GetViewContext());
            var loadingAnimationPresenter =
                AddChild<MascotScreenLoadingAnimationPresenter, MascotLoadingAnimationParameters>(
                    loadingParameters);
            loadingAnimationPresenter.Show();

            return loadingAnimationPresenter;
        }

        protected override void OnDispose()
        {
            // Hides the loader on disposal, including when the flow ended before ShowItemsPageView
            // hid it.
            _loadingAnimationPresenter?.Hide();
        }
    }
}
