/*
 * Root of the mascot flow. It first adds a cancellation child, then starts one presenter chosen by
 * the context's ViewType string and awaits its MascotFlowResult. An error result is logged and
 * shown as an error popup. Unless the presenter completed while the popup was open, it is then
 * published on the event bus as a MascotCompleted message flagged with the error. Each path that
 * does not return early then force-kills the feature presentation through the cancellation child
 * and completes.
 */
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Serializable;
using BRITEVEX.ClansMascot.Character.Cancellation;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.Data;
using BRITEVEX.ClansMascot.Character.Provider;
using BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View.Presenter;
using BRITEVEX.ClansMascot.Character.View.Presenter.ClanLobbyFlow;
using BRITEVEX.ClansMascot.Character.View.Presenter.ItemsPageFlow;
using BRITEVEX.ClansMascot.Character.View.Presenter.PreviewClanFlow;
using BRITEVEX.ClansMascot.Common.Command;
using BRITEVEX.ClansMascot.Contracts;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Root
{
    internal class ClansMascotFlowRootPresenter : PresenterBase
    {
        private readonly IClansMascotCharacterContext _mascotContext;
        private readonly IMascotCharacterViewContextProvider _mascotCharacterViewContextProvider;
        private readonly IEventBusService _eventBus;
        private readonly IShowClansMascotErrorPopupCommand _errorPopupCommand;

        /// <summary>
        /// Assigned in OnInitialize before any start presenter runs, and used at the end of the
        /// flow to kill the feature presentation.
        /// </summary>
        private ClansMascotFeatureCancellationPresenter _cancellationPresenter;

        public ClansMascotFlowRootPresenter(
            IClansMascotCharacterContext mascotContext,
            IMascotCharacterViewContextProvider mascotCharacterViewContextProvider,
            IEventBusService eventBus,
            IShowClansMascotErrorPopupCommand errorPopupCommand)
        {
            _mascotContext = mascotContext;
            _mascotCharacterViewContextProvider = mascotCharacterViewContextProvider;
            _eventBus = eventBus;
            _errorPopupCommand = errorPopupCommand;
        }


        protected override async Task OnInitialize()
        {
            // Added first so the cancellation child already exists when
            // ForceKillFeaturePresentation is called at the end of the flow.
            AddCancellationPresenter();

            // Stays Unknown for an unsupported ViewType, which skips the error branch and goes
            // straight to the final kill and completion.
            var result = MascotFlowResult.Unknown;

            // Matching is exact string comparison, so only "ItemsPage", "Preview", "Default" and
            // "ByeBye" start a child presenter.
            switch (_mascotContext.ViewType) {
                case "ItemsPage":
                    result = await AddChild<ClansMascotStartItemPagePresenter>()
                        .ObserveWithResult();
                    break;
                case "Preview":
                    result = await AddChild<ClansMascotStartPreviewPresenter>()
                        .ObserveWithResult();
                    break;
                case "Default":
                    result = await AddChild<ClansMascotStartLobbyPresenter>()
                        .ObserveWithResult();
                    break;
                case "ByeBye":
                    result = await AddChild<ClansMascotByeTutorialPresenter>()
                        .ObserveWithResult();
                    break;
                default:
                    Log.Error($"ViewType = '{_mascotContext.ViewType}' is not supported.");
                    break;
            }


            // Only CompletedWithError leads to the popup and the bus message; every other result
            // goes straight to the final log.
            if (result == MascotFlowResult.CompletedWithError) {
                Log.Error("Mascot start flow completed with error result.");
                await ShowMascotErrorPopup();

                // The popup is awaited, so the presenter may have completed meanwhile; in that
                // case nothing is published and the force-kill and Complete below are skipped.
                if (Completed) {
                    return;
                }

                // The bus message is sent only on this error path; successful results are not
                // published here.
                _eventBus.SerializeAndPublish("BRITEVEX.ClansMascot",
                    "MascotCompleted", new MascotCompletedDto {ViewType = _mascotContext.ViewType, WithError = true});
            }

            Log.Info($"Mascot start flow completed with result: {result}");
            //force cancel on the end, because task don't have async cancellation handler
            //and mascot flow must render initial changes before cancellation
            _cancellationPresenter.ForceKillFeaturePresentation();
            Complete();
        }

        private Task ShowMascotErrorPopup()
        {
            // Passing null makes the provider fall back to the character context's view context
            // id; if that lookup fails, the popup command receives null.
            var viewCtx = _mascotCharacterViewContextProvider.GetViewContext(null);
            var popupTask = _errorPopupCommand.Execute(viewCtx, DisposeToken);

            return popupTask;
        }


        private void AddCancellationPresenter()
        {
            _cancellationPresenter = AddChild<ClansMascotFeatureCancellationPresenter>();
        }


        protected override void OnDispose()
        {
        }

        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotFlowRootPresenter));

        #endregion
    }
}
