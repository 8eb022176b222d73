/*
 * Shows the live gem balance inside a given container node. OnStart waits for the remote assets,
 * creates a SecondCurrencyBalanceView and attaches it. It then seeds the view with the current
 * balance and subscribes to clicks and balance changes. OnStop unsubscribes, and OnDispose removes
 * and disposes the view. Balance updates pass through a one-slot semaphore so animated SetBalance
 * calls run one at a time, and a click opens the gems page while an overlay is shown.
 */
using System.Threading;

using Core;

using Monosyne.Components;
using Monosyne.Src.Utils;

using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Registration.Services.Interfaces;
using SF.Common.Utils;
using SF.Common.View;

using SlotoCommons.Overlay.Helpers;

using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.Model;
using BRITEVEX.SecondCurrency.View;

using XLog;

namespace BRITEVEX.SecondCurrency.Controller
{
    public class SecondCurrencyBalanceController : UIControllerBase
    {
        /// <summary>
        /// Seconds allowed for the asset download; SecondCurrencyFlyAnimationCommand reuses it.
        /// </summary>
        public const int DownloadTimeoutSec = 300;
        private static readonly Logger Log = LogManager.Default.GetLogger("SecondCurrencyBalanceController");

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly Monosyne.Scene.V3.ContainerNode _balanceContainer;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// Initial count 1 lets only one OnBalanceUpdated run SetBalance at a time, so a new value
        /// waits for the previous animation to finish.
        /// </summary>
        private readonly SemaphoreSlim _setBalanceSemaphore = new SemaphoreSlim(1);
        private SecondCurrencyBalanceView _balanceView;

        public SecondCurrencyBalanceController(IUIFactory uiFactory, IOverlayFactory overlayFactory, Monosyne.Scene.V3.ContainerNode balanceContainer,
            ISecondCurrencyBalanceService balanceService, IRemoteAssetsHandler assetsHandler, ICommandFactory commandFactory) : base(uiFactory, overlayFactory)
        {
            _balanceContainer = balanceContainer;
            _balanceService = balanceService;
            _assetsHandler = assetsHandler;
            _commandFactory = commandFactory;
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        private async void OnBalanceClick()
        {
            // Detaching the handler while the page command runs keeps repeated taps from opening
            // the page again.
            _balanceView.BalanceClick -= OnBalanceClick;
            using (OverlayFactory.Show(ViewContext))
            {
                await _commandFactory.Get<IOpenGemsPageCommand>().Execute(this, TransactionSourceType.GemIndicator, "");
            }
            
            // The controller may have stopped while the page was open, so the handler is
            // reattached only if it is still alive.
            if (IsControllerAlive)
            {
                _balanceView.BalanceClick += OnBalanceClick;
            }
        }

        protected override async void OnStart()
        {
            Guard.EnsureThread(Guard.ThreadType.Main, "");
            bool assetsAreLoaded = await _assetsHandler.RequestAndWait("second_currency_balance", StopToken, DownloadTimeoutSec);
            // The controller can stop during the download wait, so liveness is checked before the
            // view is built.
            if (IsControllerAlive && assetsAreLoaded)
            {
                Log.Info("Creating SecondCurrencyBalanceView");
                var balanceView = await UIFactory.CreateAndInitializeAsync<SecondCurrencyBalanceView>();
                _balanceView = balanceView;
                // Checked again after the view creation await; the view is disposed here because
                // it was never added to the container.
                if (IsControllerAlive == false)
                {
                    _balanceView?.Dispose();
                    return;
                }

                _balanceContainer.AddChild(_balanceView);
                // Seeding happens before subscribing to OnBalanceChanged, so the first value shown
                // is the service's current balance.
                InitializeBalanceView();
                _balanceView.BalanceClick += OnBalanceClick;
                _balanceService.OnBalanceChanged += OnBalanceUpdated;
            }
            else
            {
                Log.Warn(LogCategory.Feature, "Cannot create SecondCurrencyBalanceView");
            }
        }

        protected override void OnStop()
        {
            if (_balanceView != null)
            {
                // Guarded by _balanceView because both handlers are attached only after the view
                // exists.
                _balanceView.BalanceClick -= OnBalanceClick;
                _balanceService.OnBalanceChanged -= OnBalanceUpdated;
            }
        }

        protected override void OnDispose()
        {
            if (_balanceView != null)
            {
                // Removal with Dispose mode detaches the view and disposes it in one step.
                _balanceContainer.RemoveChild(_balanceView, ComponentRemoveMode.Dispose);
            }
        }

        /// <summary>
        /// Update view balance value.
        /// </summary>
        private void InitializeBalanceView()
        {
            double balance = _balanceService.GetCurrencyBalance(CurrencyId.GEM);
            // The initial value uses Sync, the same type the fly animation uses to set a starting
            // value without animating.
            OnBalanceUpdated(balance, CurrencyId.GEM, API.Enum.BalanceUpdateType.Sync);
        }

        private async void OnBalanceUpdated(double balance, CurrencyId currencyId, API.Enum.BalanceUpdateType type)
        {
            // Only GEM changes reach the view; events for other currencies are ignored.
            if (currencyId != CurrencyId.GEM)
            {
                return;
            }

            Log.Info($"Start showing the updated balance = {balance}");
            using (var semphore = await _setBalanceSemaphore.LockAsync())
            {
                // Rechecked inside the lock because the controller may have stopped while waiting
                // for an earlier update.
                if (IsControllerAlive == false)
                {
                    return;
                }
                
                Log.Info($"{nameof(OnBalanceUpdated)} balance = {balance}");
                // -1 is the model's marker for no GEM data yet, so the view shows an unknown state
                // instead of a number.
                if (balance.IsEqual(SecondCurrencyBalance.NoBalanceDataValue))
                {
                    _balanceView.SetUnknownBalance();
                    return;
                }

                await _balanceView.SetBalance(balance, type);
            }
        }
    }
}
