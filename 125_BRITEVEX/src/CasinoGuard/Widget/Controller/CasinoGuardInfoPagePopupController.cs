/*
 * Shows the Casino Guard info page popup and saves the push notification setting if it was
 * changed. The settings request starts before the popup loads, so the two run together. Once the
 * popup is loaded, a toggle presenter and a paging presenter are attached, the toggle is seeded
 * from the settings, and the popup is shown modally in a child of the shared view context. After
 * the modal closes, a changed toggle value is sent to the guard service, and OnStart completes the
 * controller in every case.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Utils.InfoPagePresenter;
using BRITEVEX.CasinoGuard.Widget.View;
using BRITEVEX.Presenters.Presenter;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using SF.Common.Controllers.Infra;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.CasinoGuard.Widget.Controller
{
    public class CasinoGuardInfoPagePopupController : ControllerWithResultBase<Monosyne.Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardInfoPagePopupController");
                        
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICasinoGuardService _guardService;
        private readonly IFeatureProvider _featureProvider;

        public CasinoGuardInfoPagePopupController(ICasinoGuardViewFactory viewFactory,
            IObservableViewContext observableViewContext,
            IPresenterFactory presenterFactory, 
            ICasinoGuardService guardService, 
            IFeatureProvider featureProvider)
        {
            _viewFactory = viewFactory;
            _observableViewContext = observableViewContext;
            _presenterFactory = presenterFactory;
            _guardService = guardService;
            _featureProvider = featureProvider;
        }

        protected override void OnInitialize()
        {
            // do nothing
        }

        protected override async void OnStart()
        {
            try
            {
                await CreateAndShowInfoPagePopup();
            }
            catch (CasinoGuardResourceException e)
            {
                Log.Error(e.Message);
            }
            catch (OperationCanceledException e)
            {
                Log.Info($"Creation of info page popup canceled, stack trace = {e.StackTrace}");
            }
            finally
            {
                Complete(Monosyne.Unit.Nothing);
            }
        }

        protected override void OnStop()
        {
            // do nothing
        }

        protected override void OnDispose()
        {
            // do nothing
        }

        private async Task CreateAndShowInfoPagePopup()
        {
            Log.Info("Create info page popup");
            // Started without awaiting so the request runs while the popup loads; it is awaited
            // only after the presenters exist.
            Task<CasinoGuardUserSettingsModel> notificationsEnabledRequestTask = GetSettingsModel();
            CasinoGuardInfoPagePopup popup =
                await _viewFactory.LoadAndCreate<CasinoGuardInfoPagePopup>("casino_guard_info_popup", StopToken);

            using (popup)
            {
                CasinoGuardTogglePresenter togglePresenter = _presenterFactory.Create<CasinoGuardTogglePresenter, ICasinoGuardToggleView>(popup);
                _presenterFactory.Create<CasinoGuardInfoPagePresenter, ICasinoGuardInfoPagePopup>(popup);
                CasinoGuardUserSettingsModel casinoGuardUserSettingsModel = await notificationsEnabledRequestTask;
                // A null model, as returned when the push switch feature is off, skips Initialize,
                // so both of the toggle's flags start false.
                if (casinoGuardUserSettingsModel != null)
                {
                    togglePresenter.Initialize(casinoGuardUserSettingsModel.PushNotificationsEnabled);
                }

                Log.Info("Show info page popup");
                // The popup is shown in a child context that is created from the shared one and
                // disposed after the modal returns, unlike the challenge popup, which locks the
                // parent context.
                using (IViewContext childContext = _observableViewContext.ViewContext.CreateChild(StopToken))
                {
                    await childContext.ShowModal<Monosyne.Unit, AbstractNode>(popup, StopToken);
                }

                // The save runs only when the toggle ends in a different state from its start, so
                // opening and closing the popup with no net change sends nothing.
                if (togglePresenter.WasChanged)
                {
                    await _guardService.SaveNotificationsEnabled(togglePresenter.IsEnabled, StopToken);
                }

                Log.Info("Info popup page closed");
            }
        }

        private Task<CasinoGuardUserSettingsModel> GetSettingsModel()
        {
            // The settings request is made only when the CasinoGuardPushSwitch feature is enabled;
            // otherwise an already completed task holding null is returned, so the caller awaits
            // either case the same way.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.CasinoGuardPushSwitch))
            {
                return _guardService.GetPushNotificationsSettings(StopToken);
            }

            return Task.FromResult<CasinoGuardUserSettingsModel>(null);
        }
    }
}
