/*
 * Produces the yes-or-no answer of an exit check, showing a confirmation popup only while the
 * on-fire level last reported for the session's own user is non-zero. A subscription made at
 * initialization keeps _currentOnFireLevel up to date from OnFireLevelChanged events.
 * GetExitPopupResult reads that field: at zero it answers true at once. Otherwise it loads the
 * popup assets, builds a fresh view, shows it under the view context lock and maps the player's
 * choice to a boolean. Disposal ends the subscription, after which the stored level no longer
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem;
using ContentSystem.Pack.Formats;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Core;
using SF.Common.FeatureView;
using SF.Common.IapClasses.Network;
using SF.Common.IapClasses.Network.Responses;
using SF.Common.Logging;
using SF.Common.NTP;
using SF.Common.Singleton;
using SF.Common.UI;
using SF.Common.Util;
using SF.Common.View;
using SF.FeatureBehavior;
using SF.NewApi;
using SF.Network;
using SM.Autofac.Containers.Slot;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
// using BRITEVEX.EventBus.Networking; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Controllers.Common;
using BRITEVEX.Controllers.Common.PrizeDropV2.Collectors;
using BRITEVEX.Controllers.Common.PrizeDropV2.Inboxes;
using BRITEVEX.Controllers.Common.SlotDataLoadControllerX;
using BRITEVEX.Controllers.MachineView;
using SM.Device;
using SM.Features.Common;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Managers.AdventureJackpot.Machine;
using BRITEVEX.Machines.Managers.Contract.Machine;
using BRITEVEX.Machines.Managers.Contract.Machine.CrystalProp;
using BRITEVEX.Machines.Managers.Contract.Machine.Rules;
using BRITEVEX.Machines.Managers.Contract.Machine.Spin;
using BRITEVEX.Machines.Managers.Contract.Registry;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.PopupActionsV3;
using BRITEVEX.Machines.Services;
using BRITEVEX.Machines.Slots.Common.Bonus;
using BRITEVEX.Machines.Slots.Components.ManualExit.ExitAssistant;
using BRITEVEX.Machines.Slots.Components.PrizeDropMachine;
using BRITEVEX.Machines.Slots.Scoring;
using BRITEVEX.Machines.Slots.SideBetV2.Common;
using BRITEVEX.Machines.Slots.SideBonus.ScorePopup.Common;
using BRITEVEX.Machines.Slots.SideBonusV2.Scorecard.Main;
using BRITEVEX.Machines.SlotStates.Base;
using BRITEVEX.Machines.Util;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using SM.Slots.Graphics.Graph.Sound;
using SM.Slots.Graphics.Graph.Sound.Controller;
// using SM.SocialNetwork; (a namespace the program does not hold; nothing of it is used here)
using SM.VirtualGoods.API;
using SM.VirtualGoods.API.Model;
using SM.VirtualGoods.API.Service;
using Core;
using BRITEVEX.Controllers.MachineView.SpinV2.Strategy;
using SF.Slots.Components.FreeSpin.Notification;
using BRITEVEX.Controllers.SpinStrategy;
using BRITEVEX.Machines.Slots.SideBetV2.ControllerWrapper;
using BRITEVEX.Controllers.MachineView.Win;
using BRITEVEX.Controllers.MachineView.RollUpHandler;
using BRITEVEX.Machines.Managers.SmsBonus.Machine;
using BRITEVEX.Controllers.MachineView.SingleWheelBonus;
using BRITEVEX.Controllers.MachineView.MegaWinV2;
using BRITEVEX.Controllers.MachineView.MegaWinV2.Pager;
using BRITEVEX.Controllers.MachineView.MegaWinV2.Multiplier;
using BRITEVEX.Controllers.MachineView.RollupV2;
using BRITEVEX.Controllers.MachineView.FreeSpinV2;
using BRITEVEX.Machines.Personalization.SFPlayFields;
using BRITEVEX.Controllers.MachineView.Spin;
using SM.Instrumentator.Sequence.Sample;
using BRITEVEX.Machines.Slots.AutoSpinV2.Event;
using Monosyne.Scene.Common;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.LeavePopup
{
    /// <summary>
    /// No popup is kept between calls; each query at a non-zero level loads assets and creates a
    /// new view.
    /// </summary>
    public class OnFireExitPopupAssistantComponent : SlotComponentBase, IExitPopupAssistant
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("OnFireExitPopupAssistantComponent");
        
        
        private readonly IGameSession _gameSession;
        private readonly IEventBusService _eventBusService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IUIFactory _uiFactory;

        
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Zero is both the starting level and the value that lets GetExitPopupResult return true
        /// without showing anything.
        /// </summary>
        private const int DefaultOnFireLevel = 0;
        private int _currentOnFireLevel;

        public OnFireExitPopupAssistantComponent(
            IGameSession gameSession, 
            IEventBusService eventBusService, 
            IOverlayFactory overlayFactory, 
            IRemoteAssetsHandler assetsHandler,
            IUIFactory uiFactory)
        {
            _gameSession = gameSession;
            _eventBusService = eventBusService;
            _overlayFactory = overlayFactory;
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Until a matching event arrives the level stays at zero, so no popup is shown.
            _currentOnFireLevel = DefaultOnFireLevel;
            // The returned handle is kept in _subscriptions so OnDispose can end the subscription.
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<OnFireLevelChangedDto>(
                "BRITEVEX.SocialLift", 
                "OnFireLevelChanged",
                OnFireLevelChanged));
        }

        private void OnFireLevelChanged(OnFireLevelChangedDto fireLevelChangedDto)
        {
            // Events for other users are ignored; an event for this user carrying level 0 puts
            // exits back on the no-popup path.
            if (fireLevelChangedDto.UserId == _gameSession.UserId)
            {
                _currentOnFireLevel = fireLevelChangedDto.Level;
            }
        }

        /// <summary>
        /// Returns true at level zero, when the view cannot be obtained, or when the controller is
        /// gone after loading. Once the popup is shown, it returns true only for a completed Ok
        /// result while the controller is still alive; Ok comes from btnBack or the device back
        /// button. Choosing btnStay (Cancel), a null result or one not marked completed gives
        /// false.
        /// </summary>
        public async Task<bool> GetExitPopupResult()
        {
            if (_currentOnFireLevel == DefaultOnFireLevel)
            {
                return true;
            }
            var leavePopup = await GetView(StopToken, ViewContext);
            // Loading is awaited, so the component may have been torn down meanwhile; in that
            // case, or if loading failed, the exit is not held back.
            if (IsControllerAlive == false || leavePopup == null)
            {
                return true;
            }
            // The lock is held while the popup is awaited and released when the using block ends,
            // on the early return as well.
            using (await ViewContext.Lock())
            {
                var popupResult = await ViewContext.Show(leavePopup, DisposeToken);
                // IsControllerAlive is checked again because the component may have stopped while
                // the popup was on screen.
                if (popupResult != null && 
                    popupResult.IsCompleted && 
                    IsControllerAlive && 
                    popupResult.Result == GenericPopupResult.Ok)
                {
                    return true;
                }
            }
            return false;
        }

        private async Task<SocialLiftOnFireLeavePopup> GetView(CancellationToken token, IViewContext viewContext)
        {
            
            // The view context and overlay factory are passed to the asset request; a false result
            // returns null, which makes GetExitPopupResult answer true.
            var loadedAssest = await _assetsHandler.RequestAndWait("social_lift_i_am_on_fire_leave", 
                token, viewContext, _overlayFactory);
            if (!loadedAssest)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature,
                    "Social lift InformationScreenPopup assets weren't loaded");
                return null;
            }
            // Creation is bound to the same token as the asset load.
            return await _uiFactory.CreateAndInitializeAsync<SocialLiftOnFireLeavePopup>(token);
        }

        /// <summary>
        /// Ending the subscription stops later level events from reaching this instance; the list
        /// is cleared afterwards so no disposed handles remain in it.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }
    }
}
