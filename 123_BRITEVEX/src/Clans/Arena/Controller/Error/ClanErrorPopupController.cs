/*
 * Shows an error popup for a failed clan join: it loads the popup's remote assets, creates the
 * popup, picks the message text matching JoinClanError, shows it with an empty showing behavior,
 * and completes. Loading failure, a stopped controller and disposal also lead to Complete.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using Monosyne.Ext;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.View.JoinClanErrorPopup;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;
using LogManager = XLog.LogManager;
using Logger = XLog.Logger;

namespace BRITEVEX.Clans.Arena.Controller.Error
{
    public class ClanErrorPopupController : UIControllerWithResultBase
    {
        /// <summary>
        /// Set before start; it selects the popup's message, and a value without its own case falls
        /// back to the generic text.
        /// </summary>
        public ClanResponseResult JoinClanError;
        
        /// <summary>
        /// Fetches the logger from LogManager on each access instead of holding it in a field.
        /// </summary>
        protected Logger Log
        {
            get { return LogManager.Default.GetLogger(nameof(ClanErrorPopupController)); }
        }

        private readonly IRemoteAssetsHandler _assetsHandler;
        private JoinClanErrorPopup _popup;

        public ClanErrorPopupController(UIFactory uiFactory, IOverlayFactory overlayFactory, 
            IRemoteAssetsHandler assetsHandler) : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
        }

        protected override void OnInitialize()
        {}
        
        protected override async void OnStart()
        {
            _popup = await GetErrorPopup();
            // Null means the assets did not load or the controller stopped while loading.
            if (_popup == null || !IsControllerAlive)
            {
                Complete(Unit.Nothing);
                return;
            }

            await ViewContext.Show(_popup.WithErrorMessage(GetErrorMessage(_popup)), StopToken,
                SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());
            Complete(Unit.Nothing);
        }
        
        /// <summary>
        /// Waits for the popup's remote assets; on failure it logs, completes and returns null, and
        /// it also returns null when the controller is no longer alive.
        /// </summary>
        private async Task<JoinClanErrorPopup> GetErrorPopup()
        {
            bool isPopupAssetLoaded = await _assetsHandler.RequestAndWait("join_clan_error_popup",
                    StopToken, ViewContext, OverlayFactory);

            if (!isPopupAssetLoaded)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Join clan popup assets weren't loaded");
                Complete(Unit.Nothing);
                return null;
            }
            
            return IsControllerAlive ? UIFactory.CreateAndInitialize<JoinClanErrorPopup>() : null;
        }

        /// <summary>
        /// Maps each known join error to the popup's matching text property, for example
        /// ErrorClanIsFull to the clan-is-full text.
        /// </summary>
        private string GetErrorMessage(JoinClanErrorPopup joinClanErrorPopup)
        {
            switch (JoinClanError)
            {
                case ClanResponseResult.ErrorClanDoesntExist:
                    return  joinClanErrorPopup.ErrorsTxtThisClanNoLongerExistsText;
                case ClanResponseResult.ErrorUserIsInClan:
                    return joinClanErrorPopup.ErrorsTxtOopsYouCanOnlyBeInOneClanAtATimeText;
                case ClanResponseResult.ErrorStatusIsMismatch:
                    return joinClanErrorPopup.ErrorsTxtOopsYouNeedToHaveAHigherStatusToJoinThisClanText;
                case ClanResponseResult.ErrorClanIsFull:
                    return joinClanErrorPopup.ErrorsTxtSorryThisClanIsFullText;
                // Any other result value shows the generic text.
                default:
                    return joinClanErrorPopup.ErrorsTxtSomethingWentWrongText;
            }
        }
        
        protected override void OnStop()
        {
            // Null-tolerant dispose because the popup is never created when loading fails.
            _popup.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {
            // Dispose also completes, so a result is reported even when the controller is disposed
            // before OnStart reaches its own Complete.
            Complete(Unit.Nothing);
        }
    }
}
