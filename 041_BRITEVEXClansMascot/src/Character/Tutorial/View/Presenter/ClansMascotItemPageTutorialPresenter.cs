/*
 * Runs the item-tab part of the mascot tutorial, resuming from the step the interactor reports.
 * The constructor takes the item count and the reward image URL from the mascot info for the
 * current clan. OnInitialize locks the mascot view context. For the ItemTabDescription step it
 * loads tutorial assets under an overlay, shows the item popup modally, records the step as
 * completed and then runs the try-it child presenter. For the TryIt step it runs only the child
 * presenter. The presenter completes after these, and at once for Unknown or any unlisted step.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using BRITEVEX.ClansMascot.Character.ItemList.View;
using BRITEVEX.ClansMascot.Character.Tutorial.Interactor;
using BRITEVEX.ClansMascot.Character.Tutorial.Model;
using BRITEVEX.ClansMascot.Common.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using Monosyne.Scene.V3;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using SF.Common.UI;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Tutorial.View.Presenter
{
    internal class ClansMascotItemPageTutorialPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansMascotItemPageTutorialPresenter");
        /// <summary>
        /// Passed unchanged to the try-it child presenter; this presenter does not read it itself.
        /// </summary>
        private readonly Parameter _parameter;
        private readonly IUIFactory _uiFactory;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IClansMascotCharacterContext _mascotContext;
        private readonly IMascotItemTabTutorialInteractor _tutorialInteractor;
        private ClansMascotItemTutorialView _tutorialView;
        /// <summary>
        /// Number of item configs in the clan's mascot challenge, shown as the count in the popup.
        /// </summary>
        private readonly int _itemCount;
        private readonly string _rewardImageUrl;
        private ClansMascotTryItTutorialPresenter _tryItTutorial;
        private IViewContext _tutorialViewContext;

        public ClansMascotItemPageTutorialPresenter(Parameter parameter, IUIFactory uiFactory, 
            IViewContextProvider viewContextProvider, IOverlayFactory overlayFactory,
            IMascotInfoInteractor mascotInfoInteractor, IClansMascotCharacterContext mascotContext, 
            IMascotItemTabTutorialInteractor tutorialInteractor)
        {
            _parameter = parameter;
            _uiFactory = uiFactory;
            _viewContextProvider = viewContextProvider;
            _overlayFactory = overlayFactory;
            _mascotContext = mascotContext;
            _tutorialInteractor = tutorialInteractor;

            _itemCount = mascotInfoInteractor.GetMascotInfo(mascotContext.ClanId)
                .MascotChallengeModel.ItemConfigsModel.Length;

            // If the header texts have no BasicProgress entry, _rewardImageUrl stays null and
            // SetData passes null to the image node.
            if (mascotInfoInteractor.GetHeaderText()
                .TryGetValue(ClansMascotItemScrollHeaderState.BasicProgress, out ClansMascotItemListHeaderTexts texts))
            {
                _rewardImageUrl = texts.ImageUrl;
            }
        }

        protected override async Task OnInitialize()
        {
            _tutorialViewContext = await LockOldViewContextAndCreateNew();

            // A null context means the lookup failed, and Complete has already been called. A
            // context locked after the presenter finished is disposed rather than kept.
            if (Completed || _tutorialViewContext == null)
            {
                _tutorialViewContext?.Dispose();
                return;
            }

            var currentStep = _tutorialInteractor.GetCurrentStepPosition();
            Log.Info($"Current step of item tab tutorial is '{currentStep}'.");

            switch (currentStep)
            {
                // Unknown completes without showing anything. Any step value not listed skips the
                // switch and reaches the Complete call below.
                case MascotItemTabTutorialStep.Unknown:
                    Complete();
                    return;
                case MascotItemTabTutorialStep.ItemTabDescription:
                    await ShowItemTabDescriptionTutorialIfNeed();
                    // Stops if asset loading or popup creation failed, so the try-it step is not
                    // shown after a failed description step.
                    if(Completed)
                        return;

                    await ShowTryItTutorial();
                    break;
                case MascotItemTabTutorialStep.TryIt:
                    await ShowTryItTutorial();
                    break;
            }

            Complete();
        }

        private async Task<IViewContext> LockOldViewContextAndCreateNew()
        {
            IViewContext viewContext;
            if (!_viewContextProvider.TryGet(_mascotContext.ViewContextId, out viewContext))
            {
                Log.Error($"Can not find View context with id = '{_mascotContext.ViewContextId}'.");
                Complete();
                return null;
            }

            return await viewContext.Lock();
        }

        private async Task ShowTryItTutorial()
        {
            // Kept in a field and added as a child. Observe is awaited, so this presenter reaches
            // its Complete call only after the try-it tutorial finishes.
            _tryItTutorial = AddChild<ClansMascotTryItTutorialPresenter, Parameter>(_parameter);   
            await _tryItTutorial.Observe();
        }

        private async Task ShowItemTabDescriptionTutorialIfNeed()
        {
            // The overlay stays up only while the assets-loading child runs; a false result
            // completes the presenter.
            using (_overlayFactory.Show(_tutorialViewContext))
            {
                if (!await AddChild<ClansMascotTutorialAssetsLoadingPresenter>().ObserveWithResult())
                {
                    Log.Error("Tutorial resource isn't ready.");

                    Complete();
                    return;
                }
            }

            if(Completed)
                return;

            await CreateAndShowPopup(_tutorialViewContext);
        }

        private async Task CreateAndShowPopup(IViewContext viewContext)
        {
            using (_overlayFactory.Show(viewContext))
            {
                _tutorialView = await _uiFactory.CreateAndInitializeAsync<ClansMascotItemTutorialView>(DisposeToken);
            }

            if (_tutorialView == null || DisposeToken.IsCancellationRequested)
            {
                Complete();
                return;
            }

            _tutorialView.SetData(_itemCount, _rewardImageUrl);

            // The step is recorded as completed only after the modal has ended, so it is not
            // marked while the popup is still open.
            await viewContext.ShowModal(_tutorialView, DisposeToken, ShowingBehaviors<AbstractNode>.DefaultShowingBehavior());

            _tutorialInteractor.PostStepCompleted();

            Log.Info("Item page tutorial first step is finished.");
        }

        protected override void OnDispose()
        {
            Log.Info("Item page tutorial presenter was disposed.");

            // Only the locked view context is released here.
            _tutorialViewContext?.Dispose();
        }

        /// <summary>
        /// Bundles the item models, the list view and its holder nodes for handoff to the try-it
        /// child presenter.
        /// </summary>
        public class Parameter
        {
            public ClansMascotScrollItemModel[] ItemModels { get; }
            public ContainerNode ItemsListHolder { get; }
            public IClansMascotItemsListView ItemsListView { get; }
            public ContainerNode MainHolder { get; }

            public Parameter(ClansMascotScrollItemModel[] itemModels, ContainerNode itemsListHolder,
                IClansMascotItemsListView itemsListView, ContainerNode mainHolder)
            {
                ItemModels = itemModels;
                ItemsListHolder = itemsListHolder;
                ItemsListView = itemsListView;
                MainHolder = mainHolder;
            }
        }
    }
}
