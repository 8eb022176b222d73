/*
 * Builds the clan navigation popup. It waits for the popup's remote resources and creates the
 * popup view. It then wires a more-menu presenter into a bar presenter and that into the popup
 * presenter, and either fills the bar with buttons or hides it. The stop token is checked between
 * the asynchronous steps, and a failure or cancellation after the view exists disposes it and
 * rethrows. The bar needs at least one created button and a MyClan entry in the model, otherwise a
 * ContentException is thrown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem;
using JetBrains.Annotations;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Clans.Arena.Navigation.Interface;
using BRITEVEX.Clans.Arena.Navigation.Model;
using BRITEVEX.Clans.Arena.Navigation.View.Buttons;
using BRITEVEX.Clans.Arena.Navigation.View.Presenter;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Clans.Arena.Navigation.View.Builder
{
    [UsedImplicitly]
    public class ClanNavigationPopupProvider : IClanNavigationPopupProvider
    {
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IClanNavigationModelProvider _navigationService;
        private readonly IClanNavigationBarButtonBuilder _buttonBuilder;

        /// <summary>
        /// The logger is looked up on every access rather than kept in a field.
        /// </summary>
        private Logger Log { get { return LogManager.Default.GetLogger("ClanNavigationPopupProvider"); } }

        public ClanNavigationPopupProvider(IUIFactory uiFactory, IPresenterFactory presenterFactory, 
            IRemoteAssetsHandler assetsHandler, IClanNavigationModelProvider navigationService, IClanNavigationBarButtonBuilder buttonBuilder)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;
            _navigationService = navigationService;
            _buttonBuilder = buttonBuilder;
        }

        public async Task<IClanNavigationPopupPresenter> BuildPopup(ClanNavigationMainData mainData, bool withNavigationBar)
        {
            IClanNavigationPopupPresenter popupPresenter = null;

            try
            {
                popupPresenter = await CreateAndInitPopup(mainData, withNavigationBar);
                // Checked again after building, so a cancellation raised during the last await
                // still fails the build and the catch disposes the finished view.
                mainData.StopToken.ThrowIfCancellationRequested();

                return popupPresenter;
            }
            catch (System.Exception ex)
            {
                Log.Error("BuildPopupWithNavigationBar return error.", ex);
                // popupPresenter is still null if CreateAndInitPopup threw, and CreateAndInitPopup
                // has then disposed any view it created.
                if (popupPresenter?.View != null) popupPresenter.View.Dispose();
                // The original exception, including OperationCanceledException from the stop
                // token, reaches the caller after logging.
                throw;
            }
        }

        private async Task<IClanNavigationPopupPresenter> CreateAndInitPopup(ClanNavigationMainData mainData,
            bool withNavigationBar)
        {
            // Assets tagged clan_lobby_popup must be loaded before the view can be created; a
            // false result throws ContentException.
            await LoadPopupResource(mainData.StopToken);
            mainData.StopToken.ThrowIfCancellationRequested();

            var popup = await CreatePopup(mainData.StopToken);

            // Presenters are created inside-out: the more menu first so it can be attached to the
            // bar, which is then attached to the popup presenter.
            var moreMenuPresenter = _presenterFactory.Create<IClanNavigationMoreMenuPresenter, IClanNavigationPopup>(popup);

            var navigationBarPresenter = _presenterFactory.Create<IClanNavigationBarPresenter, IClanNavigationPopup>(popup)
                .AddMoreMenuPresenter(moreMenuPresenter);

            var navigationPresenter = _presenterFactory.CreateWithParam<IClanNavigationPopupPresenter, IClanNavigationPopup, ClanNavigationPopupPresenterData>( 
                popup, new ClanNavigationPopupPresenterData(mainData.ClanId))
                .AddClanNavigationBarPresenter(navigationBarPresenter);

            try
            {
                // A cancellation raised while the popup was created is caught here, so the new
                // view is disposed before rethrowing.
                mainData.StopToken.ThrowIfCancellationRequested();

                if (withNavigationBar)
                {
                    await CreateAndAddBarButtons(mainData, navigationBarPresenter);
                }
                else
                {
                    navigationPresenter.HideNavigationBar();
                }
            }
            catch
            {
                // BuildPopup never gets the presenter of a failed build, so the view is disposed here.
                popup.Dispose();
                throw;
            }

            return navigationPresenter;
        }

        private async Task<ClanNavigationPopup> CreatePopup(CancellationToken stopToken)
        {
            var popup = await _uiFactory.CreateAndInitializeAsync<ClanNavigationPopup>(stopToken);

            if (popup == null)
            {
                // A null popup from the factory becomes a ContentException instead of a null
                // return.
                ThrowContentException("Can't create ClanNavigationPopup.");
            }

            return popup;
        }

        private async Task LoadPopupResource(CancellationToken stopToken)
        {
            var loadResult = await _assetsHandler.RequestAndWait("clan_lobby_popup", stopToken);

            if (!loadResult)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api , "Clans navigation popup assets weren't loaded.");
                ThrowContentException("Can't download the resource with tag " + "clan_lobby_popup" + ".");
            }
        }

        private void ThrowContentException(string errorText)
        {
            throw new ContentException(errorText);
        }

        private async Task CreateAndAddBarButtons(ClanNavigationMainData mainData, IClanNavigationBarPresenter barPresenter)
        {
            var model = await _navigationService.GetNavigationBarItems(mainData);
            mainData.StopToken.ThrowIfCancellationRequested();

            // The capacity assumes every model item yields a button; null results from the builder
            // are skipped.
            var buttons = new List<IClanNavigationButton>(model.NavigationItemModels.Length);

            foreach (ClanNavigationItemModel buttonModel in model.NavigationItemModels)
            {
                // Buttons are created one at a time in model order, so the panel receives them in
                // the order the provider returned.
                IClanNavigationButton button = await _buttonBuilder.CreateButton(buttonModel, mainData.StopToken);
                if (button != null)
                {
                    buttons.Add(button);
                    barPresenter.AddButtonToPanel(button, buttonModel.Type);
                }
            }
            
            // The MyClan check looks at the model, not at the created buttons, so a MyClan item
            // whose button failed to build still passes. The bar fails only with no buttons at all
            // or no MyClan entry left after verification.
            bool isMyClanButtonNull = model.NavigationItemModels.FirstOrDefault(item => item.Type == ClanNavigationType.MyClan) == null;
            if (buttons.Count == 0 || isMyClanButtonNull)
            {
                ThrowContentException("Navigation bar doesn't have any buttons.");
            }
        }
    }
}
