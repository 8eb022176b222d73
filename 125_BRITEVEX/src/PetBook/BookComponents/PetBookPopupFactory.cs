/*
 * Loads the book's remote assets, builds the main book popup and an info popup from configured
 * resource paths, and shows them over the view context. OnStart begins preloading the assets, and
 * later calls reuse that load through one cached TaskCompletionSource. OpenPetBookInternal creates
 * the popup and refreshes collections and chips. It then raises OnPetBookPopupCreated so other
 * components can bind to the popup, waits until the modal closes and disposes it. Failures lead to
 * a contact-support popup through the command proxy and, when asked, to an error event on the bus.
 */
namespace BRITEVEX.PetBook.BookComponents
{
    using BRITEVEX.Collections.Api;
    using BRITEVEX.Collections.Api.Api;
    using SF.Common.Utils;
    using SF.Common.View;
    using SF.Common.View.Communication;
    using ContentSystem.Scenes;
    using EventBus;
    using EventBus.Extensions;
    using EventBus.Extensions.RemoteApi;
    using EventBus.Serializable.Extensions;
    using SF.Common.Logging;
    using SF.Common.UI;
    using SF.Common.UI.ViewContext;
    using Monosyne.Components;
    using Monosyne.Context;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.NodeExtenders;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Scene.V3.Widgets.Factories;
    using BRITEVEX.AutofacExtensions.Controllers;
    using BRITEVEX.EventBusExtensions.Collections;
    using BRITEVEX.EventBusExtensions.Commands;
    using BRITEVEX.EventBusExtensions.Common;
    using BRITEVEX.EventBusExtensions.Params;
    using BRITEVEX.Missions;
    using BRITEVEX.Missions.Controllers;
    using BRITEVEX.PetBook.Controllers;
    using BRITEVEX.PetBook.Contracts;
    using BRITEVEX.PetBook.Models;
    using BRITEVEX.PetBook.Models.BookComponentConfigs;
    using BRITEVEX.PetBook.Utils;
    using BRITEVEX.PetBook.View;
    using BRITEVEX.RemoteResourcesExtensions.Assets;
    using BRITEVEX.TextResources;
    using Slotomania;
    using System;
    using System.Threading.Tasks;
    using XLog;
    using SF.Common.Controllers.Infra;
    using System.Threading;
    using BRITEVEX.SlotoHeroes.StoreRequester;
    using BRITEVEX.Inb;
    using BRITEVEX.PetBook.Tutorial.View;
    using BRITEVEX.PetBook.Utils.Post;
    using BRITEVEX.PetBook.Utils.Post.NewSerialization;

    public class PetBookPopupFactory : BookComponentBase<PetBookPopupFactoryConfig>, IPetBookPopupFactory
    {
        private readonly IOverlayFactory _overlayFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IEventBusService _eventBusService;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IUIFactory _uiFactory;
        private readonly IPagesController _pagesController;
        private readonly IPetBookChipsService _petBookChipsService;
        private readonly IPetBookCollectionService _petBookCollectionService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        /// <summary>
        /// Book popup currently built or shown; other components read it through
        /// GetOpenedPetBookPopup, and it is set to null at the end of a completed
        /// OpenPetBookInternal.
        /// </summary>
        private PetBookPopup _petBookPopup;
        private PetBookInfoPopup _petBookInfoPopup;
        /// <summary>
        /// One cached asset load shared by every caller; replaced only when absent or when it
        /// finished with false.
        /// </summary>
        private TaskCompletionSource<bool> _loadResourcesTask;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PetBookPopupFactory));

        public event Action BeforeCreatingPetBookPopup = () => { };
        public event Action OnLoadedModuleResources = () => { };
        public event Action<PetBookPopup> OnPetBookPopupCreated = popup => { };
        public event Action<PetBookPopup> OnPetBookPopupClose = popup => { };

        public PetBookPopupFactory(IOverlayFactory overlayFactory,
                                   IObservableViewContext observableViewContext,
                                   IEventBusService eventBusService,
                                   GenericCommandProxy commandProxy,
                                   IUIFactory uiFactory,
                                   IPagesController pagesController,
                                   IPetBookChipsService petBookChipsService,
                                   IPetBookCollectionService petBookCollectionService,
                                   IRemoteAssetsHandler assetsHandler
        )
        {
            _overlayFactory = overlayFactory;
            _observableViewContext = observableViewContext;
            _eventBusService = eventBusService;
            _commandProxy = commandProxy;
            _uiFactory = uiFactory;
            _pagesController = pagesController;
            _petBookChipsService = petBookChipsService;
            _petBookCollectionService = petBookCollectionService;
            _assetsHandler = assetsHandler;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Starts loading assets early, so a later open can reuse the finished or still-running
            // load.
            LoadModuleResources();
        }

        protected override void OnDispose()
        {
            _petBookPopup.DisposeIfNotNull();
            _petBookInfoPopup.DisposeIfNotNull();
        }

        public PetBookPopup GetOpenedPetBookPopup()
        {
            return _petBookPopup;
        }

        public async Task OpenPetBookInternal(bool openStore = false,
                                              PageModel startPage = null,
                                              Action<PetBookPopup> onCreate = null)
        {
            Log.Info(LogCategory.Feature, "OpenPetBookInternal");

            // The overlay stays up while assets load, the popup is built and data refreshes. It is
            // removed when this block ends, before the modal is shown.
            using (_overlayFactory.Show(_observableViewContext.ViewContext)) {
                await LoadModuleResourcesByTag(Config.PetBookResourceTag);

                BeforeCreatingPetBookPopup();

                _petBookPopup = await _uiFactory.CreateAsync<PetBookPopup>(
                    Config.PetBookResourcePath,
                    SceneVersion.V2,
                    true,
                    StopToken);
                // The pages controller is handed to the popup right after creation, before
                // onCreate or any data refresh runs.
                _petBookPopup?.EarlyInit(_pagesController);

                // The component may have been stopped while creation was awaited.
                if (!IsControllerAlive) {
                    return;
                }

                if (_petBookPopup == null) {
                    Log.Error(LogCategory.Feature, "Do not have PetBookPopup resources.");
                    // Missing resources show the error popup with shouldBackToLobby true, so
                    // PetBookErrorOccured is published if the component is still alive.
                    await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                    return;
                }

                if (onCreate != null) {
                    onCreate(_petBookPopup);
                }

                var isCollectionsUpdatingDone = true;
                if (_petBookCollectionService != null) {
                    // Collections are fetched with immediately true, which OnDataUpdated
                    // subscribers receive. A missing service counts as success, and so does a
                    // missing chips service.
                    isCollectionsUpdatingDone = await _petBookCollectionService.UpdateCollections(true);
                }

                var isChipsUpdatingDone = true;
                if (_petBookChipsService != null) {
                    isChipsUpdatingDone = await _petBookChipsService.UpdateDataFromChips(false);
                }

                // If either refresh failed, PetBookClosed is published and the book is never
                // shown.
                if (!isCollectionsUpdatingDone || !isChipsUpdatingDone) {
                    _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookClosed");
                    return;
                }
            }

            if (_petBookPopup != null && IsControllerAlive) {
                var fadeShowingBehavior = ShowingBehaviors<AbstractNode>
                    .FadeShowingBehavior()
                    .ConfigureFade(settings => {
                        settings.FadeCoefficient = 0.8f;
                    });

                var petBookPopup = _petBookPopup.WithData(openStore, startPage);
                // The view context stays locked while the modal is open. The alive check after
                // acquiring the lock covers stops that happened while waiting for it.
                using (var lockedContext = await _observableViewContext.ViewContext.Lock()) {
                    if (!IsControllerAlive) {
                        return;
                    }

                    using (petBookPopup) {
                        // Raised before ShowModal, so subscribers such as the balance, tooltip and
                        // tutorial components bind to the popup before it appears.
                        OnPetBookPopupCreated(petBookPopup);
                        // Awaits until the modal closes or StopToken cancels; the using block then
                        // disposes the popup returned by WithData.
                        await lockedContext.ShowModal<bool, AbstractNode>(petBookPopup,
                            StopToken,
                            fadeShowingBehavior);

                        if (!IsControllerAlive) {
                            return;
                        }
                    }
                }
                // PetBookClosed is published here only after a normal close while the component is
                // still alive.
                _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookClosed");
            }

            _petBookPopup.Dispose();
            _petBookPopup = null;
        }
        /// <summary>
        /// Runs the ContactSupport command in a child view context and waits for it. With
        /// shouldBackToLobby true and the component still alive, it then publishes
        /// PetBookErrorOccured.
        /// </summary>
        public async Task ShowErrorPopup(bool shouldBackToLobby, string popupBody)
        {
            Log.Info(LogCategory.Feature, "ShowErrorPopup");
            await _commandProxy.Execute(
               "ServicePopups"
               , "ContactSupport"
               , new ContactSupportBusCommandParams(_observableViewContext.ViewContext.CreateChild(StopToken),
                   new PopupTextDescriptor(title: AppResources.Popups_title_OopsWithDots
                                          , text: popupBody
                                          , okText: AppResources.Popups_btnName_Ok
                                          )));
            if (IsControllerAlive && shouldBackToLobby) {
                _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookErrorOccured");
            }
        }

        public async Task ShowInfoPages()
        {
            // The info popup is created on each call and kept in a field so OnDispose can release
            // it.
            _petBookInfoPopup = await _uiFactory.CreateAsync<PetBookInfoPopup>(
                Config.PetBookInfoResourcePath,
                SceneVersion.V2,
                true,
                StopToken);

            if (_petBookInfoPopup == null) {
                Log.Error(LogCategory.Feature, "Do not have PetBookInfoPopup resources.");
                // Unlike the main book, a missing info popup does not ask to return to the lobby.
                await ShowErrorPopup(false, AppResources.SomethingWentWrong);
                return;
            }

            // Page counts are read once, before the popup is shown, and passed to it through
            // WithData.
            var enabledPagesCount = _pagesController.GetEnabledPagesCount();
            var minPagesCount = _pagesController.GetMinPagesCount();

            await this.CreateAndShowPopup(
                _overlayFactory,
                () => _petBookInfoPopup.WithData(enabledPagesCount, minPagesCount),
                viewContext: _observableViewContext.ViewContext.CreateChild(StopToken));
        }

        public Task<bool> LoadModuleResources()
        {
            return LoadModuleResourcesByTag(Config.PetBookResourceTag);
        }

        private async Task<bool> LoadModuleResourcesByTag(string petBookResourceTag)
        {
            // A new load starts when none exists or the last one finished with false; a running
            // load, or one that succeeded, is awaited instead. Example: the first call fails, so
            // the second call requests the assets again; after a success, every later call returns
            // true without a request. The single cache serves whatever tag is passed, and both
            // callers pass Config.PetBookResourceTag.
            if (_loadResourcesTask == null ||
                _loadResourcesTask.Task.IsCompleted && !_loadResourcesTask.Task.Result) {
                _loadResourcesTask = new TaskCompletionSource<bool>();
                var loadingResourcesResult = await LoadModuleResourcesByTagInternal(petBookResourceTag);
                // OnLoadedModuleResources is raised only on success, and before waiting callers
                // are released by SetResult.
                if (loadingResourcesResult && OnLoadedModuleResources != null) {
                    OnLoadedModuleResources();
                }

                _loadResourcesTask.SetResult(loadingResourcesResult);
                return loadingResourcesResult;
            }

            return await _loadResourcesTask.Task;
        }

        private async Task<bool> LoadModuleResourcesByTagInternal(string petBookResourceTag)
        {
            bool loadingResult = await _assetsHandler.RequestAndWait(petBookResourceTag, StopToken);

            // A stopped controller reports false even when the assets loaded, so the next load
            // call requests them again.
            if (!IsControllerAlive) {
                return false;
            }

            if (loadingResult) {
                return true;
            }

            Log.Error(LogCategory.Feature | LogCategory.Resources, "PetBook assets wasn't loaded");
            return false;
        }
    }
}
