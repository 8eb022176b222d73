/*
 * Builds the animation for the feature where free spins are won again during free spins, producing
 * one series of actions per winning icon. Scene nodes are resolved once in OnInitialize from the
 * root scene and from ids in the configuration. AnimSet fetches the resource instance, stores it
 * in _resourceReference and attaches it to the feature holder before it builds the icon sequences,
 * which read that field. Each icon plays its static animation and has its reel cell blanked. Its
 * reel node waits for the lightning state and moves to the icon's position. The icon show
 * animation then runs alongside the lightning, the sound and the counter text, and the icon and
 * its states are restored at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace BRITEVEX.Machines.Games.Game502.Slot.RepeatWinIcons
{    
    using TextHelpers = Monosyne.Ext.Utils.TextHelpers;
    public class SweetToothRepeatWinIconsActionSource : FeatureActionSourceBase
    {
        private readonly ISlotComponents502Configuration _configuration;
        /// <summary>
        /// Set on every AnimSet call and read by IconAnimationSequence, so it always refers to the
        /// resource of the animation currently being built.
        /// </summary>
        private AbstractNode _rootScene;
        private ControlNode _messenger;
        private ContainerNode _featureHolder;
        private ResourceReference _resourceReference;
        private IReadOnlyList<ReelEngine> _reelEngines;
        private AbstractNode _leftTextNode;
        private AbstractNode _rightTextNode;
        private AbstractNode _fsCounterLeft;
        private AbstractNode _fsCounterRight;
        private ControlNode _animFreeSpinsContainer;
        private ControlNode _freeSpinsContainer;

        /// <summary>
        /// Free spin count that selects the "fs_one" panel state; any other count selects
        /// "fs_many".
        /// </summary>
        private const int AdditionalSpin = 1;
        /// <summary>
        /// Delay applied in AnimateFreeSpinTextPanels before any counter text changes.
        /// </summary>
        private const int AnimationDelay = 400;

        public SweetToothRepeatWinIconsActionSource(ISlotComponents502Configuration configuration)
        {
            _configuration = configuration;
        }
        
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // This explicit cast throws InvalidCastException if the feature is initialized with a
            // context that is not multi-engine.
            var multiEngineFeatureInitializeContext = (MultiEngineFeatureInitializeContext)featureInitializeContext;
            _rootScene = featureInitializeContext.RootScene;
            _messenger = _rootScene.BfSearch<ControlNode>("messenger");
            // Both this container and the additional animation panel are searched under the
            // messenger, not from the root scene.
            _freeSpinsContainer = _messenger.BfSearch<ControlNode>("free_spin");
            _leftTextNode = _rootScene.FindById<AbstractNode>(_configuration.FreeSpinIndicatorAnimLeftNodeId);
            _rightTextNode = _rootScene.FindById<AbstractNode>(_configuration.FreeSpinIndicatorAnimRightNodeId);
            _fsCounterLeft = _rootScene.FindById<AbstractNode>(_configuration.FreeSpinsCounterTextLeftNodeId);
            _fsCounterRight = _rootScene.FindById<AbstractNode>(_configuration.FreeSpinsCounterTextRightNodeId);
            _animFreeSpinsContainer = _messenger.BfSearch<ControlNode>(_configuration.AdditionalAnimationPanelId);
            _featureHolder = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_feature");
            _reelEngines = multiEngineFeatureInitializeContext.ReelEngines;
        }
        
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            // Only the configured repeat-win animation id is mapped, and it is mapped to AnimSet.
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {_configuration.RepeatWinIconsAnimationId, AnimSet}
            };
        }

        private AbstractIntervalAction AnimSet(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {            
            // A null view DTO passes the cast and is caught by the check below, but a DTO of
            // another type throws here.
            var dto = (SweetToothRepeatWinIconsDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            if (dto == null || !dto.RepeatWinIconInfos.Any())
            {
                // A zero-length empty action is returned when there are no icons, so nothing is
                // attached to the feature holder.
                return new EmptyIntervalAction(0f);
            }
            
            var mainActionBuilder = SeriesActionBuilder.CreateActionBuilder();
            _resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.RepeatWinIconsResourcePath);
            var sound = _resourceReference.Instance.FindById<ControlNode>("sound_lightning");
            // The resource instance is attached first, so every icon sequence added after it runs
            // with the instance already in the scene.
            mainActionBuilder.Add(new AddChildToHolderAction(_featureHolder, _resourceReference.Instance));
            var iconInfos = dto.RepeatWinIconInfos.ToList();
            for (var i = 0; i < iconInfos.Count; i++)
            {
                var sweetToothBonusWheelWinIconInfo = iconInfos[i];
                // The index passed is one-based, so the first icon shows the lowest counter value
                // in the formula.
                mainActionBuilder.Add(IconAnimationSequence(sweetToothBonusWheelWinIconInfo, featureContext,sound, i + 1));
            }

            return mainActionBuilder.Build();
        }

        private AbstractIntervalAction IconAnimationSequence(SweetToothRepeatWinIconsIconInfo dtoElement,
            IActionFeatureContext featureContext, ControlNode sound, int index)
        {
            var sequenceBuilder = SeriesActionBuilder.CreateActionBuilder();
            var icon = dtoElement.Icon;
            var freeSpinsCount = dtoElement.FreeSpinsCount;
            var freeSpinsWon = dtoElement.FreeSpinsWon;
            // Counter shown after this icon. Worked example: with FreeSpinsCount 12 and
            // FreeSpinsWon 3, index 1 gives "10" and index 3 gives "12".
            var formula = (freeSpinsCount - freeSpinsWon + index).ToString();
            // Each icon gets its own presenter, which is initialized here and disposed as the last
            // step of ClearAnimationSequence.
            var gameFieldPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto), _featureHolder,
                new ReferenceResourceProvider(_resourceReference.Instance));
            gameFieldPresenter.Init();
            var renderTarget = _resourceReference.Instance.BfSearch("lightning_anim_long").BfSearch<ControlNode>("render");
            var autoNodeName = "reel" + icon.ReelIndex + "_line" + icon.LineIndex;
            var reelNode = _resourceReference.Instance.BfSearch<ControlNode>(autoNodeName);
            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            sequenceBuilder.Add(PlayAnimationOnIcon(icon, gameFieldPresenter, "static"));
            // The cell's draw id is set to -1 while the animation plays, and
            // ClearAnimationSequence sets it back to icon.IconId.
            sequenceBuilder.Add(ChangeIconOnReel(-1, icon));
            sequenceBuilder.Add(new WaitStateAction("show_lightning",
                new StateMachineSource(() => reelNode.StateMachine)));
            // Positions come from engine 0, which matches ChangeIconOnReel, because that method
            // also uses only the first reel engine.
            sequenceBuilder.Add(new ChangePositionOnReelAction(featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0),
                icon.ReelIndex, icon.LineIndex, () => reelNode));
            ParallelFSAnimationWithSound(parallelBuilder, sound, gameFieldPresenter, formula, freeSpinsCount, icon,
                renderTarget);
            // The parallel builder is filled completely before it is appended, so the whole
            // parallel block runs as one step of the series.
            sequenceBuilder.AppendBuilder(parallelBuilder);
            ClearAnimationSequence(sequenceBuilder, icon, renderTarget, reelNode, gameFieldPresenter);
            return sequenceBuilder.Build();
        }
        
        /// <summary>
        /// Adds the icon "show" animation to the parallel block. Beside it runs a series that waits
        /// 1500 and then, all together, moves the render target from "show" to "default", plays the
        /// sound and updates the counter panels.
        /// </summary>
        private void ParallelFSAnimationWithSound(IActionBuilder parallelBuilder,
              ControlNode sound, GameFieldPresenter gameFieldPresenter,
              string formula, int freeSpinsCount, ReelLinePositionIconInfo icon, ControlNode renderTarget)
        {
            var subBuilder = SeriesActionBuilder.CreateActionBuilder();
            var innerParallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            
            parallelBuilder.Add(PlayAnimationOnIcon(icon, gameFieldPresenter, "show"));
            subBuilder.Add(new DelayAction(1500));
            innerParallelBuilder.Add(new WaitAndChangeStateAction("show", "default", renderTarget));
            innerParallelBuilder.Add(PlayLightningSound(sound));
            innerParallelBuilder.Add(AnimateFreeSpinTextPanels(formula, freeSpinsCount));
            subBuilder.AppendBuilder(innerParallelBuilder);
            parallelBuilder.AppendBuilder(subBuilder);
        }

        /// <summary>
        /// The restore steps run in this order: put the original icon back, wait for the render
        /// target and the reel node to reach "default", play the icon's "default" animation, and
        /// wait for the messenger to reach "showFS". Disposing the presenter comes last, because
        /// the earlier steps still use it.
        /// </summary>
        private void ClearAnimationSequence(IActionBuilder sequenceBuilder,
              ReelLinePositionIconInfo icon, ControlNode renderTarget, ControlNode reelNode, 
              GameFieldPresenter gameFieldPresenter)
        {
            sequenceBuilder.Add(ChangeIconOnReel(icon.IconId, icon));
            sequenceBuilder.Add(new WaitStateAction("default",
                new StateMachineSource(() => renderTarget.StateMachine)));
            sequenceBuilder.Add(new WaitStateAction("default",
                new StateMachineSource(() => reelNode.StateMachine)));
            sequenceBuilder.Add(PlayAnimationOnIcon(icon, gameFieldPresenter, "default"));
            sequenceBuilder.Add(new WaitStateAction("showFS",
                new StateMachineSource(() => _messenger.StateMachine)));
            sequenceBuilder.Add(gameFieldPresenter.Dispose());
        }
        
        /// <summary>
        /// After AnimationDelay, the same formula text is written to the two indicator nodes and
        /// the two counter nodes. The state chosen for both panels depends on the total
        /// freeSpinsCount, not on the formula: a count of 1 gives "fs_one" and a count of 5 gives
        /// "fs_many". The action then waits for the messenger to reach "show".
        /// </summary>
        private AbstractIntervalAction AnimateFreeSpinTextPanels(string formula, int freeSpinsCount)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(new DelayAction(AnimationDelay));
            actionBuilder.Add(new FuncIntervalAction((() => TextHelpers.ChangeText(_leftTextNode, formula)), true));
            actionBuilder.Add(new FuncIntervalAction((() => TextHelpers.ChangeText(_rightTextNode, formula)), true));
            actionBuilder.Add(new FuncIntervalAction((() => TextHelpers.ChangeText(_fsCounterLeft, formula)), true));
            actionBuilder.Add(new FuncIntervalAction((() => TextHelpers.ChangeText(_fsCounterRight, formula)), true));
            actionBuilder.Add(new FuncIntervalAction(() => StateHelpers.ToState(_freeSpinsContainer, freeSpinsCount == AdditionalSpin ? "fs_one" : "fs_many"), true));
            actionBuilder.Add(new FuncIntervalAction(() => StateHelpers.ToState(_animFreeSpinsContainer, freeSpinsCount == AdditionalSpin ? "fs_one" : "fs_many"), true));
            actionBuilder.Add(new WaitStateAction("show",
                new StateMachineSource(() => _messenger.StateMachine)));
            return actionBuilder.Build();
        }
        
        private AbstractIntervalAction PlayLightningSound(ControlNode sound)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The sound is reset to "default" before "play", so the state change to "play" happens
            // again for each icon, even when the previous icon left it in "play".
            actionBuilder.Add(new ChangeStateAction("default", () => sound.StateMachine, false));
            actionBuilder.Add(new ChangeStateAction("play", () => sound.StateMachine, false));
            return actionBuilder.Build();
        }
        
        private AbstractIntervalAction ChangeIconOnReel(int iconDrawId, ReelLinePositionIconInfo icon)
        {
            // Only the first reel engine is used, and FirstOrDefault yields null when the list is
            // empty.
            return new ChangeReelIconDrawIdAction(_reelEngines.FirstOrDefault(),
                iconDrawId, icon.ReelIndex, icon.LineIndex);
        }
        
        private AbstractIntervalAction PlayAnimationOnIcon(ReelLinePositionIconInfo icon, GameFieldPresenter gameFieldPresenter, string state)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The presenter id is built from the icon id, so IconId 7 gives "icon_7".
            var gameFieldPresenterId = "icon_" + icon.IconId;
            actionBuilder.Add(gameFieldPresenter.Show(gameFieldPresenterId, icon));
            actionBuilder.Add(gameFieldPresenter.PlayAndWaitAll(gameFieldPresenterId, state));
            return actionBuilder.Build();
        }
    }
}
