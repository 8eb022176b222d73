/*
 * Collects, during free spins, the icons a spin response replaces on each reel and later plays a
 * per-reel nudging animation for reels that gathered a value for every line. OnSpinResponse fills
 * _reelToNudgingIconsMap with either jackpot icon ids or scatter amounts scaled by the base total
 * bet. Run turns each full reel into three scene holders plus actions, which
 * PlayAndFinishNudgingAnimation plays on one animation channel. When the channel finishes, the
 * holders are removed, the map is refilled empty and the status returns to Idle. The bottom panel
 * lock is toggled when the free-spin stop request fires with nudges pending and again at channel
 * finish. The position DTO from SlotStateInitEvent must arrive before Run, since holder
 * positioning reads it.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using System.Linq;
using Core.Controllers.Infra.Events;
using EventBus;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.MultiJackpot.Dto.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Service;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement.NudgingIcon;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.Utils;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.NudgingIcon
{
    public class NudgingIconComponent : SlotComponentBase, IFeature
    {
        /// <summary>
        /// Game field used for the feature identifier and for counting lines and reels from the
        /// start response.
        /// </summary>
        private const int GameFieldIndex = 0;
        private const string NudgingIconsFeatureId = "NudgingIconFeature";
        
        public NudgingIconConfig NudgingIconConfig;
        
        private readonly NumberFormatter _formatter = new NumberFormatter(FormatterType.ShortCurrency);
        
        private readonly ICompositeTotalBet _compositeTotalBet;
        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;
        private readonly MultiEngineReelEngineComponent _multiReelEngineComponent;
        /// <summary>
        /// Keyed by reel index 0.._rowsCount-1; each double is either a jackpot icon id or a
        /// currency amount, told apart later by JackpotIconIds.
        /// </summary>
        private Dictionary<int, List<double>> _reelToNudgingIconsMap = new Dictionary<int, List<double>>();
        /// <summary>
        /// Set from SlotStateInitEvent and read by CorrectPosition; stays null until that event is
        /// handled.
        /// </summary>
        private PositionOnReelsDto _positionOnReelsDto;
        /// <summary>
        /// Replacement entries from the latest free-spin response, reapplied to the reel engines in
        /// SetViewReelsIcons.
        /// </summary>
        private List<NreUpgradeWinInfo> _replacingIcons = new List<NreUpgradeWinInfo>();

        /// <summary>
        /// Keeps the finish sound to one play per Run across all reels; reset when the channel
        /// finishes.
        /// </summary>
        private bool _isFinishSoundAdded;
        /// <summary>
        /// Current toggle state that LockUnlockBottomPanel flips after publishing.
        /// </summary>
        private bool _isBottomPanelLocked;
        /// <summary>
        /// When false, no lock or unlock events are published and the lock flag is left unchanged.
        /// </summary>
        public bool IsWaitAnimation = true;
        private int _rowsCount;
        private int _linesCount;

        public FeatureIdentifier Identifier { get; }
        public FeatureStatus Status { get; }
        /// <summary>
        /// True when any reel has collected at least one value, even if no reel is full yet.
        /// </summary>
        private bool IsNudgingAnimation => _reelToNudgingIconsMap.Values.Any(x => x.Count > 0);
        
        public NudgingIconComponent(MultiEngineReelEngineComponent multiReelEngineComponent,
            ICompositeTotalBet compositeTotalBet,
            IEventBusService eventBusService, AnimationPlayerComponent animationPlayerComponent)
        {
            Identifier = new FeatureIdentifier(NudgingIconsFeatureId, GameFieldIndex);
            Status = new FeatureStatus();
            
            _multiReelEngineComponent = multiReelEngineComponent;
            _compositeTotalBet = compositeTotalBet;
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // _linesCount is the highest LineIndex + 1 and _rowsCount the highest ReelIndex + 1,
            // e.g. indices 0..2 and 0..4 give 3 and 5; Max throws if field 0 has no icons.
            _linesCount = StartGameResponse.Icons.Where(i => i.GameFieldIndex == GameFieldIndex).Select(i => i.LineIndex).Max() + 1;
            _rowsCount = StartGameResponse.Icons.Where(i => i.GameFieldIndex == GameFieldIndex).Select(i => i.ReelIndex).Max() + 1;
            // Must follow the counts, because the refill loop runs to _rowsCount.
            RefillNudgingIconsMap();
        }

        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            // Responses from non-free spins leave the map untouched.
            if (CurrentResponse.Spin.WasFreeSpin)
            {
                ProcessNudgeIconsResponse(spinResponse);
            }
        }

        private void ProcessNudgeIconsResponse(SpinResponseEx spinResponse)
        {
            // The replacement list is overwritten each call, but map entries accumulate until
            // RefillNudgingIconsMap runs.
            _replacingIcons = NudgingIconUtil.GetReplacedIcons(spinResponse);
            foreach (var icon in _replacingIcons)
            {
                // First throws if the response has no icon at the replacement position.
                int reelIndex = spinResponse.Icons.First(i => i.Position == icon.position).ReelIndex;
                int iconId = icon.toIcon;

                // Ids above the fake-reels offset are shifted back, e.g. with FakeReelsIconOffset
                // 100 and ReplacedIconOffset 100, toIcon 105 becomes 5.
                if (icon.toIcon > NudgingIconConfig.FakeReelsIconOffset)
                {
                    iconId = icon.toIcon - NudgingIconConfig.ReplacedIconOffset;
                }

                // Jackpot icons are stored as their id, so DetermineIconTypeAndSet can recognise
                // them by the same list.
                if (NudgingIconConfig.JackpotIconIds.Contains(iconId))
                {
                    _reelToNudgingIconsMap[reelIndex].Add(iconId);
                    continue;
                }

                ProcessScatterIcons(iconId, reelIndex);
            }
        }

        private void ProcessScatterIcons(int iconId, int reelId)
        {
            // Icons with no scatter info add nothing, which can leave a reel short of a full
            // column and skipped in Run.
            var scatterInfo = StartGameResponse.ScatterBucksReelInfos.FirstOrDefault(x => x.IconId == iconId);
            if (scatterInfo == null)
            {
                return;
            }
            
            // The first multiplier times the base total bet, e.g. 5 × 2.0 = 10.0, later shown as
            // short currency.
            var multiplier = scatterInfo.Multipliers[0] * _compositeTotalBet.GetBaseTotalBet();
            _reelToNudgingIconsMap[reelId].Add(multiplier);
        }
        
        public void Run(string actionName = null)
        {
            // Marked Ran up front and reset to Idle here when nothing is pending, otherwise by the
            // channel-finish callback.
            Status.State = FeatureState.Ran;
            if (!IsNudgingAnimation)
            {
                Status.State = FeatureState.Idle;
                return;
            }

            IActionBuilder animations = ParallelActionBuilder.CreateActionBuilder();
            List<ContainerNode> nodesToRemove = new List<ContainerNode>();
            ProcessIconsOnReels(nodesToRemove, animations);

            PlayAndFinishNudgingAnimation(animations, nodesToRemove);
        }

        public void TrySkip()
        {
        }

        /// <summary>
        /// Only captures the reel position DTO, which the holder positioning needs.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (e is SlotStateInitEvent positionOnReelsEvent)
            {
                _positionOnReelsDto = positionOnReelsEvent.PositionOnReelsDto;
            }

            return false;
        }
        
        private void ProcessIconsOnReels(List<ContainerNode> nodesToRemove, IActionBuilder animations)
        {
            for (int i = 0; i < _rowsCount; i++)
            {
                // A reel qualifies only with at least one value per line, since
                // SetNudgingIconsOnReels reads indices 0.._linesCount-1.
                if (_reelToNudgingIconsMap[i].Count >= _linesCount)
                {
                    PrepareNudgingAnimationsForReel(i, nodesToRemove, animations);
                }
            }
        }

        private void PlayAndFinishNudgingAnimation(IActionBuilder animations, List<ContainerNode> nodesToRemove)
        {
            // The finish callback is registered before PlayChannel so cleanup runs once the built
            // actions complete.
            _animationPlayer.AddInChannel(NudgingIconsConstants.NudgingAnimChannelId, animations.Build());
            _animationPlayer.RegisterOnChannelFinished(NudgingIconsConstants.NudgingAnimChannelId, _ =>
            {
                // Second toggle, normally releasing the lock taken in OnReelsStopped.
                LockUnlockBottomPanel();
                _isFinishSoundAdded = false;
                // Removes the freeze, reel and unfreeze holders created for each reel, along with
                // their children.
                nodesToRemove.ForEach(x =>
                {
                    x.RemoveAllChildren();
                    ((ContainerNode)x.Parent)?.RemoveChild(x);
                });
                // Empties the lists so the next free spin starts collecting from scratch.
                RefillNudgingIconsMap();
                Status.State = FeatureState.Idle;
            });

            _animationPlayer.PlayChannel(NudgingIconsConstants.NudgingAnimChannelId);
        }
        
        protected override void OnStart()
        {
            base.OnStart();
            // Subscribed on start and removed on stop, so the handler is attached only while the
            // component runs.
            StateMachine.MakeRequestToStopFreeSpin.Triggered += OnReelsStopped;
        }

        protected override void OnStop()
        {
            StateMachine.MakeRequestToStopFreeSpin.Triggered -= OnReelsStopped;
            base.OnStop();
        }
        
        private void OnReelsStopped(Monosyne.Events.Event e)
        {
            // Locks only when nudges are pending, pairing with the unlock at channel finish.
            if (IsNudgingAnimation)
            {
                LockUnlockBottomPanel();
            }
        }

        private void RefillNudgingIconsMap()
        {
            for (int i = 0; i < _rowsCount; i++)
            {
                // Assigns new lists instead of clearing, so lists referenced earlier are not
                // changed.
                _reelToNudgingIconsMap[i] = new List<double>();
            }
        }

        private void PrepareNudgingAnimationsForReel(int reelId, List<ContainerNode> nodesToRemove, IActionBuilder animations)
        {
            // Three holders are created and positioned over the reel: a freeze overlay, the
            // nudging reel and an unfreeze overlay.
            var freeze = (ControlNode)GetPreparedHolder(NudgingIconsConstants.BeforeNudgingAnimationPath
                , NudgingIconsConstants.BeforeNudgingAnimationHolderId, reelId);
            
            var nudgingAnimResource = (ControlNode) GetPreparedHolder(NudgingIconsConstants.ReelPath
                , NudgingIconsConstants.SlotReelHolderId, reelId);
            
            var unfreeze = (ControlNode)GetPreparedHolder(NudgingIconsConstants.AfterNudgingAnimationPath
                , NudgingIconsConstants.AfterNudgingAnimationHolderId, reelId);
            
            nodesToRemove.Add(freeze);
            nodesToRemove.Add(nudgingAnimResource);
            nodesToRemove.Add(unfreeze);
            
            // Filling the icons then setting the static state runs in parallel with the nudging
            // sequence added below, both in the shared builder.
            animations.Add(new SeriesAction(
                SetNudgingIconsOnReels(reelId, nudgingAnimResource, animations)
                , SetStaticIcons(nudgingAnimResource.StateMachine, reelId)
            ));
            
            animations.Add(GetNudgingAnimation(freeze, nudgingAnimResource, unfreeze, reelId));
        }
        
        private AbstractIntervalAction SetNudgingIconsOnReels(int reelId, ContainerNode reelHolder, IActionBuilder animations)
        {
            IActionBuilder result = ParallelActionBuilder.CreateActionBuilder();
            
            for (int i = 0; i < _linesCount; i++)
            {
                ContainerNode holderToAdd = (ContainerNode)reelHolder.BfSearch(string.Format(NudgingIconsConstants.NudgingIconHolderPattern, i));
                AbstractNode nudgeIconResource = ResourceUtils.CreateAndInitializeExt(SceneFactory
                    , NudgingIconsConstants.NudgeIconsPath);
                
                var currentIconValue = _reelToNudgingIconsMap[reelId][i];
                DetermineIconTypeAndSet(reelId, currentIconValue, result, i, nudgeIconResource);
                // Add-child actions go to the outer builder, so icons are attached in parallel
                // rather than inside the fill series.
                animations.Add(new AddChildToHolderAction(holderToAdd, nudgeIconResource, true));
            }
            return result.Build();
        }

        private void DetermineIconTypeAndSet(int reelId, double currentIconValue, IActionBuilder result, int lineId, AbstractNode iconResource)
        {
            // A jackpot value selects the state icon_n, with n being the id minus
            // JackpotIconsOffset.
            if (NudgingIconConfig.JackpotIconIds.Contains((int)currentIconValue))
            {
                string stateId = string.Format(NudgingIconsConstants.NudgingIconStatePattern, (int)currentIconValue - NudgingIconConfig.JackpotIconsOffset);
                var node = (ControlNode) iconResource;
                result.Add(new ChangeStateAction(stateId, () => node.StateMachine, false));
                return;
            }
            
            // A zero value sets no text; any other value is formatted as short currency.
            if (currentIconValue != 0.0)
            {
                result.Add(new ChangeTextAction(_formatter.Format(_reelToNudgingIconsMap[reelId][lineId]), () => iconResource, false));
            }
        }

        private void CorrectPosition(ContainerNode targetNode, int reelId)
        {
            var correctedPosition = _positionOnReelsDto.GetPositionOnReelsEngineDto(0).GetWorldPositionOnReels(reelId, 0);
            targetNode.TransformModel.Position = targetNode.TransformModel.InvertTransformVector(ref correctedPosition);
        }

        private AbstractNode GetPreparedHolder(string targetPath, string destinationPath, int reelId)
        {
            AbstractNode result = ResourceUtils.CreateAndInitializeExt(SceneFactory, targetPath);

            ((ContainerNode)GameEnvironment.RootScene.BfSearch(destinationPath))
                .AddChild(result);

            // Updates the reel scene so the new node's transform is current before it is
            // positioned.
            Scenes.ReelScene.Update(GameTime.Zero);
            CorrectPosition((ControlNode) result, reelId);
            return result;
        }

        private AbstractIntervalAction GetNudgingAnimation(ControlNode beforeNudgingAnimation, ControlNode reelAnim, ControlNode afterNudgingAnimation, int reelId)
        {
            if (IsRowInvalidForNudging(reelId, out int nudgeLength))
            {
                return new EmptyIntervalAction(0.0f);
            }

            // Final step: wait for the unfreeze overlay to show and the freeze overlay to hide in
            // parallel, with the finish sound when not yet added.
            IActionBuilder hideNudging = ParallelActionBuilder.CreateActionBuilder();
            hideNudging.Add(new WaitStateAction("show", new StateMachineSource(() => afterNudgingAnimation.StateMachine)));
            hideNudging.Add(new WaitStateAction("hide", new StateMachineSource(() => beforeNudgingAnimation.StateMachine)));
            TryAddFinishSound(hideNudging);

            // Order: freeze appears, reel nudges, reel engine icons are replaced, then the
            // overlays swap.
            return new SeriesAction(
                new WaitStateAction("show", new StateMachineSource(() => beforeNudgingAnimation.StateMachine))
                , BuildNudgingAnimation(reelAnim.StateMachine, reelId, nudgeLength)
                , SetViewReelsIcons()
                , hideNudging.Build()
            );
        }

        private void TryAddFinishSound(IActionBuilder beforeNudgingAnimationBuilder)
        {
            if (!_isFinishSoundAdded)
            {
                // First throws if the sound node holds no SoundPlayerNode.
                SoundPlayerNode nudgingSoundNode = GameEnvironment.Sounds
                    .BfSearch<ControlNode>(NudgingIconsConstants.NudgingAnimationSoundNodeId)
                    .FindByType<SoundPlayerNode>()
                    .First();
                    
                beforeNudgingAnimationBuilder.Add(new PlaySoundAction(nudgingSoundNode));
                _isFinishSoundAdded = true;
            }
        }

        private AbstractIntervalAction SetStaticIcons(BaseState stateMachine, int reelId)
        {
            if (IsRowInvalidForNudging(reelId, out int nudgeLength))
            {
                return new EmptyIntervalAction(0.0f);
            }

            // Direction comes from the reel's top view icon: below the threshold gives up,
            // otherwise down, e.g. nudge length 2 gives up_2_static.
            return new ChangeStateAction(CurrentResponse.ViewReels[reelId][0] < NudgingIconConfig.NudgingIconIdThreshold
                ? string.Format(NudgingIconsConstants.NudgingIconStaticUpStatePattern, nudgeLength)
                : string.Format(NudgingIconsConstants.NudgingIconStaticDownStatePattern, nudgeLength), () => stateMachine, false);
        }

        private bool IsRowInvalidForNudging(int reelId, out int nudgeLength)
        {
            // Counts the reel's icons above the threshold, e.g. 3 lines with 1 such icon gives a
            // length of 2; 0 or a full column means no nudge.
            nudgeLength = _linesCount - CurrentResponse.Icons.Count(x =>
                x.ReelIndex == reelId && x.IconId > NudgingIconConfig.NudgingIconIdThreshold);

            return nudgeLength >= _linesCount || nudgeLength == 0;
        }
        
        private AbstractIntervalAction BuildNudgingAnimation(BaseState stateMachine, int reelId, int nudgeLength)
        {
            // Waits for the animated state, e.g. down_2, using the same direction rule as
            // SetStaticIcons.
            return new WaitStateAction(CurrentResponse.ViewReels[reelId][0] < NudgingIconConfig.NudgingIconIdThreshold
                ?  string.Format(NudgingIconsConstants.NudgingIconUpAnimationStatePattern, nudgeLength)
                : string.Format(NudgingIconsConstants.NudgingIconDownAnimationStatePattern, nudgeLength), new StateMachineSource(() => stateMachine));
        }

        private AbstractIntervalAction SetViewReelsIcons()
        {
            var replaceIconsActions = new List<AbstractIntervalAction>();
            foreach (var item in _replacingIcons)
            {
                // The position is split with _rowsCount as the divisor, e.g. position 7 with 5
                // gives row index 2 and column index 1.
                var rowIndex = item.position % _rowsCount;
                var columnIndex = item.position / _rowsCount;

                // The reel engine is picked by the game field of the response icon at that
                // position.
                var reelEngine = _multiReelEngineComponent.ReelEngines[
                    CurrentResponse.Icons.First(x => x.Position == item.position).GameFieldIndex];

                replaceIconsActions.Add(new ChangeReelIconDrawIdAction(reelEngine, item.toIcon
                    , rowIndex, columnIndex, true));
            }

            return new ParallelInterval(replaceIconsActions);
        }

        private void LockUnlockBottomPanel()
        {
            if (!IsWaitAnimation)
            {
                return;
            }

            // Publishes a bottom panel event and a cheat area event on the same topic, choosing
            // lock or unlock from the current flag before flipping it.
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", 
                !_isBottomPanelLocked ? "BottomPanelLockByManager" : "BottomPanelUnlockByManager"
                , NudgingIconsFeatureId);
            
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", 
                !_isBottomPanelLocked ? "CheatAreaLockByManager" : "CheatAreaUnLockByManager"
                , NudgingIconsFeatureId);
            
            _isBottomPanelLocked = !_isBottomPanelLocked;
        }
    }
    
}
