/*
 * Connects the Stories slot to its event-bus topics and drives the cut-scene hand-off into the
 * bonus game. A bonus start request stops autospins, and the lock and unlock requests publish
 * bottom-panel and cheat-area lock topics tagged with FeatureId. A CutSceneFinished request blocks
 * the bottom panel, plays the bonus start on an animation channel, resumes the state machine and
 * then re-enables the panel. After each MakeRequest state exit it scans the spin response for a
 * watermark animated as "Fly" and, if one exists, announces the fly once. Bus subscriptions live
 * from OnInitialize to OnDispose, while the state-machine handler is attached only between OnStart
 * and OnStop.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Subscribe;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using ReelsEngine.BaseGame;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade;

namespace BRITEVEX.Machines.Slots.Components.Stories
{
    public class StoriesCutSceneComponent : SlotComponentBase
    {
        /// <summary>
        /// Sent as the payload of every lock and unlock topic, so an unlock releases the same lock
        /// owner that LockBottomPanel set.
        /// </summary>
        private const string FeatureId = "Sloto Stories";
        /// <summary>
        /// Used as the animation channel name that the cut-scene finish plays on and waits for.
        /// </summary>
        private const string WatermarkKey = "Stories";
        private readonly IEventBusService _eventBusService;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly IChannelControllable _animationPlayer;
        private readonly IIconWatermarksDetectorsFacade _iconWatermarksDetectorsFacade;
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        /// <summary>
        /// Filled in OnInitialize and disposed together in FinishCutSceneFeature.
        /// </summary>
        private IDisposable[] _subscriptions;

        public StoriesCutSceneComponent(IEventBusService eventBusService, MachinesEventAggregator machinesEventAggregator,
                                        AnimationPlayerComponent animationPlayerComponent,
                                        IIconWatermarksDetectorsFacade iconWatermarksDetectorsFacade,
                                        IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _eventBusService = eventBusService;
            _machinesEventAggregator = machinesEventAggregator;
            _iconWatermarksDetectorsFacade = iconWatermarksDetectorsFacade;
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
            // Only the player inside the component is kept, and every channel call goes through
            // it.
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptions = new IDisposable[]
            {
                _eventBusService.SubscribeSimple("BRITEVEX.StoriesSlot", "StartBonusGameRequest", OnStartBonusGameRequest),
                _eventBusService.SubscribeRequest<UnitSerializable, UnitSerializable>("BRITEVEX.StoriesSlot", "CutSceneFinished",
                                                                                      OnCutSceneFinishedHandler),
                _eventBusService.SubscribeSimple("BRITEVEX.StoriesSlot", "LockBottomPanel", LockBottomPanel),
                _eventBusService.SubscribeSimple("BRITEVEX.StoriesSlot", "UnlockBottomPanel", UnlockBottomPanel)
            };
        }

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.MakeRequest.Exited += OnMakeRequestExited;
        }

        protected override void OnStop()
        {
            StateMachine.MakeRequest.Exited -= OnMakeRequestExited;
            base.OnStop();
        }

        protected override void OnDispose()
        {
            FinishCutSceneFeature();
            base.OnDispose();
        }

        /// <summary>
        /// Handles the CutSceneFinished request in a fixed order: the bottom panel is disabled
        /// first, the StartFeatureAction for "BonusGameFeature" is played on the Stories channel
        /// and awaited until the channel finishes, and only then is the state machine resumed and
        /// the panel enabled again. Reordering would let the player act on the panel or let the
        /// game move on while the animation runs. The wait is given DisposeToken rather than the
        /// passed token source, and the reply carries no data.
        /// </summary>
        private async Task<UnitSerializable> OnCutSceneFinishedHandler(UnitSerializable unitSerializable,
                                                                       CancellationTokenSource cancellationTokenSource)
        {
            _machinesEventAggregator.DisableBottomPanel.Raise();
            await _animationPlayer.PlayAndWaitForChannelFinished(WatermarkKey, new StartFeatureAction("BonusGameFeature", 0,
                                                                                                      GameEnvironment.SlotEventDispatcher),
                                                                 DisposeToken);
            StateMachine.Resume();
            _machinesEventAggregator.EnableBottomPanel.Raise();
            return UnitSerializable.Nothing;
        }

        private void FinishCutSceneFeature()
        {
            // Ends all four bus subscriptions at once, and it runs from OnDispose.
            _subscriptions.DisposeAll();
        }

        private void OnStartBonusGameRequest()
        {
            StopAutoSpins();
        }

        private void OnMakeRequestExited()
        {
            SendStartWatermarksFly();
        }

        private void SendStartWatermarksFly()
        {
            // Walks every icon of the current response, and the nested return leaves both loops at
            // the first "Fly" watermark, so the topic is published at most once per response and
            // not at all when no icon has one.
            foreach (var reelLinePositionicon in CurrentResponse.Icons)
            {
                var watermarkKeys = _iconWatermarksDetectorsFacade.GetAvailableWatermarkKeys(
                                                                reelLinePositionicon.GameFieldIndex,
                                                                reelLinePositionicon.ReelIndex,
                                                                reelLinePositionicon.LineIndex,
                                                                reelLinePositionicon.IconId,
                                                                0).ToList();
                foreach (var watermarkKey in watermarkKeys)
                {
                    if (_iconWatermarksConfigurationStorage
                       .GetConfigurationByKey(watermarkKey).AnimationType == "Fly")
                    {
                        _eventBusService.PublishSimple("BRITEVEX.Machines", "StartFlyIconWatermark");
                        return;
                    }
                }
            }
        }

        private void LockBottomPanel()
        {
            // Autospins are stopped before the lock topics go out. UnlockBottomPanel does not
            // restart them.
            StopAutoSpins();

            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", FeatureId);
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaLockByManager", FeatureId);
        }

        private void UnlockBottomPanel()
        {
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", FeatureId);
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaUnLockByManager", FeatureId);
        }

        private void StopAutoSpins()
        {
            // EndAutoSpin is raised only while autospins are running, so a manual game gets no
            // event.
            if (GameEnvironment.SlotState.IsAutospins)
            {
                _machinesEventAggregator.EndAutoSpin.Raise(false);
            }
        }
    }
}
