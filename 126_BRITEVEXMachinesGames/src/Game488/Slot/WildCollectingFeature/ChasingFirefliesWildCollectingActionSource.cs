/*
 * Builds the wild collecting animation: each wild is shown teasing at its reel position, then
 * flies off and the counter moves from the previous to the current progress value. OnInitialize
 * must run first, because it caches the scene nodes and the animation player that AnimSetFunc
 * uses. AnimSetFunc builds two branches that run in parallel. The header shows and plays the tease
 * states through a game field presenter and then disposes of it. The result series plays in the
 * animation player's channel and waits on a shared WaitAction, which the header releases a quarter
 * of the way into the standby duration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.Sound;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildCollectingFeature
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class ChasingFirefliesWildCollectingActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// This resource holds both the tease nodes and the flying icon nodes; it is resolved on
        /// each build through GetResourceReferenceByPath.
        /// </summary>
        private readonly string _flyingIconsResourcePath;

        private ContainerNode _featureHolder;
        private ControlNode _lampAnim;
        private ControlNode _logoAnim;
        private BitmapTextNode _collectText;
        private SoundPlayerNode _collectSoundNode;
        private IChannelControllable _animationPlayer;

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", AnimSetFunc}
            };
        }

        public ChasingFirefliesWildCollectingActionSource(string flyingIconsResourcePath)
        {
            _flyingIconsResourcePath = flyingIconsResourcePath;
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // Throws InvalidCastException unless the context is a
            // MultiEngineFeatureInitializeContext, which is the only type that provides the
            // animation player.
            var multiEngineFeatureInitializeContext = (MultiEngineFeatureInitializeContext)featureInitializeContext;
            _animationPlayer = multiEngineFeatureInitializeContext.AnimationPlayer;
            // Nodes are looked up by name in the root scene; a missing name leaves the field null.
            // Only the logo and the sound are checked for null later, so the lamp and the counter
            // text are required.
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
            _lampAnim = featureInitializeContext.RootScene.BfSearch<ControlNode>("lamp_fx");
            _logoAnim = featureInitializeContext.RootScene.BfSearch<ControlNode>("logo_anim");
            _collectText = featureInitializeContext.RootScene.BfSearch<BitmapTextNode>("wld_counter");

            var collectRoot = featureInitializeContext.RootScene.BfSearch<ControlNode>("wld_collect");
            // The sound node is found only when "wld_collect" exists; First() throws if that node
            // has no SoundPlayerNode under it.
            if (collectRoot != null)
            {
                _collectSoundNode = collectRoot.FindByType<SoundPlayerNode>().First();
            }
        }

        private AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var featureModelDto = (ChasingFirefliesWildCollectingModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(_flyingIconsResourcePath);
            // A shared gate: the result series stops at this action until the header sets Skip, so
            // the two parallel branches stay in step.
            var resultAction = new WaitAction();

            // The presenter places tease states at icon positions taken from the spin's reel
            // positions and parents them under the feature holder. Init must be called before Show
            // or Play.
            var gameFieldPresenter = new GameFieldPresenter(new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto), _featureHolder, new ReferenceResourceProvider(resourceReference.Instance));
            gameFieldPresenter.Init();

            var headerAction = SeriesActionBuilder.CreateActionBuilder();
            var startParallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            var flyParallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            var eatParallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();

            // Both durations are overwritten on each pass through the loop, so the values from the
            // last icon are used; with no fly icons both stay 0 and every delay is immediate.
            float standbyDuration = 0;
            float flyDuration = 0;
            foreach (var iconInfo in featureModelDto.FlyIconInfos)
            {
                // The state name comes from the multiplier mapped to the icon id, e.g. a mapped
                // value of 3 gives "tease_3"; an id that is not in the map throws
                // KeyNotFoundException.
                var standbyStateName = string.Format("tease_{0}", ChasingFirefliesConstants.WildIconMultipliers[iconInfo.IconId]);
                var standbyControlNode = resourceReference.Instance.BfSearch<ControlNode>(standbyStateName);
                // The node named here in the resource instance is hidden before the presenter
                // shows that state at the icon's position.
                standbyControlNode.Visible = false;
                standbyDuration = standbyControlNode.FindStateDuration("show");
                startParallelActionBuilder.Add(gameFieldPresenter.Show(standbyStateName, iconInfo));
                // For each icon this waits until the "default" state has played on every shown
                // copy, and only then starts "show".
                startParallelActionBuilder.Add(new SeriesAction(gameFieldPresenter.PlayAndWaitAll(standbyStateName, "default"), gameFieldPresenter.PlayAll(standbyStateName, "show")));

                var flyingIconNodeName = string.Format("fly_{0}{1}", iconInfo.ReelIndex, iconInfo.LineIndex);
                var flyingIcon = resourceReference.Instance.BfSearch<ControlNode>(flyingIconNodeName);
                flyDuration = flyingIcon.FindStateDuration("collect");
                // The closures read flyingIcon's state machine when the action runs, not while the
                // action is being built.
                eatParallelActionBuilder.Add(new ChangeStateAction("collect", () => flyingIcon.StateMachine));
                flyParallelActionBuilder.Add(new WaitActiveStateAction("default", new StateMachineSource(() => flyingIcon.StateMachine)));
            }

            headerAction.AppendBuilder(startParallelActionBuilder);
            // Example: with a standby duration of 2 s, the gate opens 0.5 s after the start
            // actions finish, and the presenter is disposed 2 s after that.
            headerAction.Add(new DelayAction(standbyDuration/4f));
            headerAction.Add(new FuncIntervalAction(() => { resultAction.Skip = true; }));
            headerAction.Add(new DelayAction(standbyDuration));
            headerAction.Add(gameFieldPresenter.Dispose());

            var resultActionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The counter first shows the previous value while the flying icon resource is added
            // to the holder at the same time.
            resultActionBuilder.Add(new ParallelInterval(
                new ChangeTextAction(string.Format("{0}", featureModelDto.PreviousProgressSize), () => _collectText),
                new AddChildToHolderAction(_featureHolder, resourceReference.Instance)));
            if (_logoAnim != null)
            {
                resultActionBuilder.Add(new ChangeStateAction("default", () => _logoAnim.StateMachine));
            }
            // The sound and the logo "win" state play only when both nodes exist, and the logo
            // reset happens only when the logo exists.
            if (_collectSoundNode != null && _logoAnim != null)
            {
                resultActionBuilder.Add(new ParallelInterval(
                new PlaySoundViaPlayerAction(() => _collectSoundNode),
                new ChangeStateAction("win", () => _logoAnim.StateMachine)));
            }
            resultActionBuilder.Add(resultAction);
            // All flying icons switch to "collect" together, once the gate has opened.
            resultActionBuilder.AppendBuilder(eatParallelActionBuilder);
            // Example: with a fly duration of 2 s, the lamp and the counter update 1.5 s into the
            // flight.
            resultActionBuilder.Add(new DelayAction(flyDuration * 3f / 4f));
            resultActionBuilder.Add(new ChangeStateAction("collect", () => _lampAnim.StateMachine));
            resultActionBuilder.Add(new ChangeTextAction(string.Format("{0}", featureModelDto.CurrentProgressValue), () => _collectText));
            // Waits until every flying icon's state machine is back in "default" before the
            // resource is removed from the holder.
            resultActionBuilder.AppendBuilder(flyParallelActionBuilder);
            resultActionBuilder.Add(new RemoveChildFromHolderAction(resourceReference.Instance));

            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            actionBuilder.AppendBuilder(headerAction);
            // Only the result series runs through the animation player, on a channel named like
            // the feature set's Id; the header runs directly in the parallel group.
            actionBuilder.Add(new PlayInChannelAction("ChasingFirefliesWildCollectingFeature", resultActionBuilder.Build(), _animationPlayer));

            return actionBuilder.Build();
        }
    }
}
