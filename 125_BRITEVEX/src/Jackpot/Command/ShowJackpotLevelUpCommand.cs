/*
 * Shows the super jackpot level-up popup for a given controller, then offers to share it. Callers
 * invoke Execute directly. The pending level-up reward is read and cleared before anything else,
 * so it is consumed even if asset loading fails or the controller stops. The popup assets are
 * requested with a timeout from dynamic config, which falls back to the asset handler's default
 * download timeout. Closing the popup credits its reward to the real balance. If the player chose
 * Share and the controller is still running, a sharing command is sent with the new level and the
 * last level reward.
 */
using System.Threading.Tasks;
using BRITEVEX.Jackpot.UI;
using DynamicConfig;
using EventBus.Extensions.RemoteApi;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Jackpot.Model;
using BRITEVEX.Jackpot.View.UI;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.Jackpot.Command
{
    public class ShowJackpotLevelUpCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ShowJackpotLevelUpCommand));
        
        private readonly IJackpotProgressionService _jackpotProgressionService;
        private readonly IUIFactory _uiFactory;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly GenericCommandProxy _commandProxy;
        /// <summary>
        /// The timeout is read once, at construction, and is used for every asset request this
        /// instance makes.
        /// </summary>
        private readonly int _timeout;
        private readonly IGamerSettings _gamerSettings;

        public ShowJackpotLevelUpCommand(
            IJackpotProgressionService jackpotProgressionService,
            IUIFactory uiFactory,
            IBalanceProvider balanceProvider,
            IRemoteAssetsHandler remoteAssetsHandler,
            IDynamicConfig dynamicConfig,
            GenericCommandProxy commandProxy,
            IGamerSettings gamerSettings)
        {
            _jackpotProgressionService = jackpotProgressionService;
            _uiFactory = uiFactory;
            _balanceProvider = balanceProvider;
            _remoteAssetsHandler = remoteAssetsHandler;
            _commandProxy = commandProxy;
            _gamerSettings = gamerSettings;
            
            // This call must follow the assignment of _remoteAssetsHandler, because the fallback
            // timeout is read from it.
            _timeout = GetLoadingTimeout(dynamicConfig);
        }
        
        public async Task Execute(UIControllerBase controller, IOverlayFactory overlayFactory)
        {
            var levelUpInfo = _jackpotProgressionService.GetJackpotLevelUpReward();
            // The reward is cleared at once, so the same level-up is not shown again even if this
            // run returns early.
            _jackpotProgressionService.ClearJackpotLevelUpReward();
            
            Log.Info(LogCategory.Feature, $"Show Jackpot Level Up popup");
            
            var assetLoaded = await _remoteAssetsHandler.RequestAndWait("jackpot_level_up", controller.StopToken, controller.ViewContext, controller.OverlayFactory, _timeout);
            // When the assets fail to load or the controller has stopped, the method returns
            // without showing the popup.
            if (!assetLoaded || controller.StopToken.IsCancellationRequested) 
                return;
        
            // The popup appears without the fade-in behaviour. Its creation is deferred to the
            // lambda, so it is built only when shown.
            var result = await controller.CreateAndShowPopup(overlayFactory, () => CreatePopup(levelUpInfo), null, ShowingBehaviors<AbstractNode>.NoFadeShowingBehavior());
            if (result.IsCompleted && result.Result == CommonViews.Contracts.SharingPopupResult.Share)
            {
                // Cancellation is checked again because the controller may have stopped while the
                // popup was open.
                if (controller.StopToken.IsCancellationRequested) 
                    return;
                
                var sharing = new JackpotLevelUpSharing(levelUpInfo.ToLevel, levelUpInfo.LastLevelReward);
                await _commandProxy.Execute("BRITEVEX.Sharing", "Share", new BRITEVEX.Sharing.API.Command.ShareParams(sharing, controller.ViewContext, controller.StopToken, BRITEVEX.RegistrationReminders.API.Model.RegistrationReminderTriggers.WinOpportunity));
            }
        }

        private int GetLoadingTimeout(IDynamicConfig dynamicConfig)
        {
            // When the config key is missing or cannot be read as an int, the asset handler's
            // default download timeout is used.
            if (!dynamicConfig.TryGet("jackpot:level_up_loading_timeout_sec", out int timeout))
            {
                timeout = _remoteAssetsHandler.DefaultDownloadTimeout;
            }
        
            return timeout;
        }

        private SuperJackpotLevelUpPopup CreatePopup(JackpotLevelUpRewardModel data)
        {
            var popup = _uiFactory.CreateAndInitialize<SuperJackpotLevelUpPopup>()
                .WithData(data)
                .WithShareValueHolder(_gamerSettings.ShareCheckboxStateChecked);
            
            popup.OnClosing += reward =>
            {
                // The reward is added to the current real balance and also passed along as the
                // change. For example, a balance of 1000 and a reward of 250 sets 1250 with a
                // delta of 250.
                _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + reward, reward);
            };
            
            return popup;
        }
    }
}
