/*
 * Runs a one-time migration intro. It checks whether the migration bonus is available, loads the
 * popup assets, shows a welcome popup and then an enjoy popup, and completes with CollectBonus or
 * NoBonus. All steps form one chain started in OnStart, and each ThenIf check controls whether the
 * next step runs. The presenter checks store the created presenters in fields so OnDispose can
 * release their views. Every step receives StopToken. Any exception in the chain ends in
 * OnException, which still completes the controller with NoBonus.
 */
using System;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Migration.Presenter;
using BRITEVEX.Migration.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.UserBonuses.API;
using XLog;

namespace BRITEVEX.Migration.Controller
{
    public class MigrationIntroController : ControllerWithResultBase<MigrationIntroController.MigrationIntroResult>
    {
        /// <summary>
        /// Outcome passed to Complete: CollectBonus only when the chain ends with a non-null enjoy
        /// popup result, and NoBonus on every other path, including exceptions.
        /// </summary>
        public enum MigrationIntroResult
        {
            NoBonus,
            CollectBonus
        }
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MigrationIntroController));
        
        private readonly IUserBonusService _bonusService;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ISlotomaniaAnalytics _analytics;

        /// <summary>
        /// Set by the creation checks below, possibly to null; read by the show methods and
        /// released in OnDispose.
        /// </summary>
        private MigrationWelcomePopupPresenter _migrationWelcomePopupPresenter;
        private MigrationEnjoyPopupPresenter _migrationEnjoyPopupPresenter;


        public MigrationIntroController(IUserBonusService bonusService, 
                                        IPresenterFactory presenterFactory, 
                                        IRemoteAssetsHandler assetsHandler, 
                                        ISlotomaniaAnalytics analytics)
        {
            _bonusService = bonusService;
            _presenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;
            _analytics = analytics;
        }

        protected override void OnInitialize() { }

        protected override void OnStart()
        {
            // A null final value completes the controller with NoBonus; a non-null value from the
            // enjoy popup step gives CollectBonus.
            Observable.FromAsync(GetMigrationBonus)
                .ThenIf(IsMigrationBonusAvailable, LoadAssets, false, StopToken)
                .ThenIf(AssetsLoaded, CreateWelcomePresenter, null, StopToken)
                .ThenIf(IsWelcomePresenterCreated, () => ShowWelcomePopup(), null, StopToken)
                .ThenIf(PopupClosed, CreateEnjoyPresenter, null, StopToken)
                .ThenIf(IsEnjoyPresenterCreated, () => ShowEnjoyPopup(), null, StopToken)
                .Then(result => CompleteController(result == null
                                                       ? MigrationIntroResult.NoBonus
                                                       : MigrationIntroResult.CollectBonus),
                      StopToken)
                .Catch(OnException, Unit.Nothing, StopToken);
        }
        
        protected override void OnStop() { }

        protected override void OnDispose()
        {
            // The null-conditionals cover chains that stopped before a presenter was created.
            _migrationWelcomePopupPresenter?.ViewContainer.DisposeIfNotNull();
            _migrationEnjoyPopupPresenter?.ViewContainer.DisposeIfNotNull();
        }
        
        private Task<bool> GetMigrationBonus()
        {
            Log.Info(LogCategory.Feature, "Get Migration Bonus");
            // The bonus check is synchronous; wrapping it in a completed task lets it start the
            // Observable.FromAsync chain.
            return Task.FromResult(_bonusService.IsBonusAvailable(BonusTypeId.Migration));
        }

        private bool IsMigrationBonusAvailable(bool migrationBonusAvailable)
        {
            return migrationBonusAvailable;
        }

        private Task<bool> LoadAssets()
        {
            // The bool result feeds AssetsLoaded, which logs an error when it is false.
            return _assetsHandler.RequestAndWait("migration_popups", StopToken);
        }

        private bool AssetsLoaded(bool result)
        {
            if (!result)
            {
                Log.Error(LogCategory.Feature, "Migration: Popup resources not loaded");
            }
            return result;
        }
        
        private Task<MigrationWelcomePopupPresenter> CreateWelcomePresenter()
        {
            return _presenterFactory.CreateWithViewAsync<MigrationWelcomePopupPresenter, MigrationWelcomePopup>(StopToken);
        }

        private bool IsWelcomePresenterCreated(MigrationWelcomePopupPresenter presenter)
        {
            // Stored before the check so OnDispose can release the view container even when View
            // is null and the chain stops here.
            _migrationWelcomePopupPresenter = presenter;
            return _migrationWelcomePopupPresenter?.View != null;
        }

        private Task<OperationResult<Unit>> ShowWelcomePopup()
        {
            return ViewContext.Show(_migrationWelcomePopupPresenter.View, StopToken);
        }

        private Task<MigrationEnjoyPopupPresenter> CreateEnjoyPresenter()
        {
            return _presenterFactory.CreateWithViewAsync<MigrationEnjoyPopupPresenter, MigrationEnjoyPopup>(StopToken);
        }

        private bool IsEnjoyPresenterCreated(MigrationEnjoyPopupPresenter presenter)
        {
            // Same pattern as the welcome presenter: keep the reference for disposal and pass the
            // check only if a view exists.
            _migrationEnjoyPopupPresenter = presenter;
            return _migrationEnjoyPopupPresenter?.View != null;
        }

        private Task<OperationResult<Unit>> ShowEnjoyPopup()
        {
            return ViewContext.Show(_migrationEnjoyPopupPresenter.View, StopToken);
        }

        private bool PopupClosed(OperationResult<Unit> result)
        {
            // Any non-null show result counts as closed and lets the enjoy step run; a null result
            // fails the check.
            return result != null;
        }
        
        private void OnException(Exception e)
        {
            // Every exception in the chain, not only popup failures, is reported as an impression
            // failure before the controller completes with NoBonus.
            Log.Error($"Exception happened: {e}");
            LogPopupImpressionFailed();
            CompleteController(MigrationIntroResult.NoBonus);
        }
        
        private void CompleteController(MigrationIntroResult result)
        {
            Log.Info($"Result: {result}");
            Complete(result);
        }
        
        private void LogPopupImpressionFailed()
        {
            _analytics.LogEvent(ES.Event("MIGRATION_POPUP_IMPRESSION_FAILED"));
        }
    }
}
