/*
 * Builds the animated sequence that releases collected wilds onto the reels, one icon at a time in
 * random order. The framework maps the single "Anim Set" to AnimSetFunc, which reads the grouped
 * replacement data from the view DTO and uses the nodes cached by OnInitialize, so OnInitialize
 * must run first. For each icon it queues a lamp cue, a fly-in in its own animation-player
 * channel, a counter decrement and a reel icon swap. At the end it waits for every channel to
 * stop, then disposes the presenter and detaches the fly-icon scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.Sound;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildReleasingFeature
{
    public class ChasingFirefliesWildReleasingActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Path of the fly-icon scene resource, resolved on each run in AnimSetFunc; the feature
        /// set watches the same path with its resource monitor.
        /// </summary>
        private readonly string _flyingIconsResourcePath;
        private ContainerNode _featureHolder;
        private global::ReelsEngine.ReelEngine _reelEngine;
        private BitmapTextNode _collectText;
        private ControlNode _lampAnim;
        private ControlNode _logoAnim;
        private SoundPlayerNode _logoSoundNode;
        private IChannelControllable _animationPlayer;

        public ChasingFirefliesWildReleasingActionSource(string flyingIconsResourcePath)
        {
            _flyingIconsResourcePath = flyingIconsResourcePath;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                { "Anim Set",  AnimSetFunc }
            };
        }

        /// <summary>
        /// Caches scene nodes by name and the first reel engine. The context is cast to the
        /// multi-engine type, so any other context type throws InvalidCastException. Only the logo
        /// nodes are null-checked later.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            var multiEngineContext = (MultiEngineFeatureInitializeContext)featureInitializeContext;
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
            _reelEngine = multiEngineContext.ReelEngines[0];
            _animationPlayer = multiEngineContext.AnimationPlayer;
            _collectText = featureInitializeContext.RootScene.BfSearch<BitmapTextNode>("wld_counter");
            _lampAnim = featureInitializeContext.RootScene.BfSearch<ControlNode>("lamp_fx");
            _logoAnim = featureInitializeContext.RootScene.BfSearch<ControlNode>("logo_anim");
            // The logo sound is optional. Without a wld_collect2 node no sound is played, but if
            // the node exists, First throws unless it holds a SoundPlayerNode.
            var logoSound = featureInitializeContext.RootScene.BfSearch<ControlNode>("wld_collect2");
            if (logoSound != null)
            {
                _logoSoundNode = logoSound.FindByType<SoundPlayerNode>().First();
            }
        }

        /// <summary>
        /// Turns the DTO's position groups into one series action. It empties Data in place, so
        /// building from the same DTO a second time yields the empty action.
        /// </summary>
        private AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var data = ((ChasingFirefliesWildReleasingDto)featureBuilderViewInfo.CurrentFeatureViewDto).Data;
            // With no icons to release, a zero-length action keeps the sequence valid without
            // attaching the scene.
            if (data.Count == 0)
            {
                return new EmptyIntervalAction(0f);
            }

            var flyingIconsResourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(_flyingIconsResourcePath);
            var gameFieldPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                _featureHolder,
                new ReferenceResourceProvider(flyingIconsResourceReference.Instance));
            gameFieldPresenter.Init();

            // The starting value comes from the on-screen counter text: a non-numeric text throws
            // FormatException, and a null text gives 0.
            int collectCount = Convert.ToInt32(_collectText.TextRenderer.Text);

            var random = new Random();
            float lightAnimDuration = _lampAnim.FindStateDuration("release");

            var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();
            seriesActionBuilder.Add(new AddChildToHolderAction(_featureHolder, flyingIconsResourceReference.Instance, true));

            // After a short delay the sequence waits for the lamp to reach its trigger state
            // before any icon is released.
            seriesActionBuilder.Add(new DelayAction(200f));

            seriesActionBuilder.Add(new WaitStateAction("trigger", new StateMachineSource(() => _lampAnim.StateMachine)));

            var backgroundCircleAnimationNode = flyingIconsResourceReference.Instance.BfSearch<ControlNode>("background_animation");
            if (backgroundCircleAnimationNode != null)
            {
                // Draw orders layer the scene: the shown multiplier at 1, the background circle at
                // 50, the flying icon at 100 and the loop effect at 200.
                backgroundCircleAnimationNode.DrawOrder = 50;
            }

            // circleCounter counts released icons and names each channel, while loopCounter picks
            // the loop_1 to loop_8 nodes in turn and wraps back to 1 after 8.
            int circleCounter = 0;
            int loopCounter = 1;
            var allFlyActionsBuilder = ParallelActionBuilder.CreateActionBuilder();
            while (data.Count > 0)
            {
                // Picks a random position group and takes its first icon, which has the lowest
                // FromIcon because the data builder keeps each group sorted. The group is dropped
                // once its last icon is taken. Positions therefore come out in random order, but
                // the icons within one position come out in FromIcon order.
                var randomId = random.Next(data.Count);
                var iconInfo = data[randomId][0];
                if (data[randomId].Count == 1)
                {
                    data.RemoveAt(randomId);
                }
                else
                {
                    data[randomId].RemoveAt(0);
                }

                var flyIconTextIconId = string.Format("fly_{0}{1}", iconInfo.ReelIndex, iconInfo.LineIndex);
                ControlNode flyIconNode = flyingIconsResourceReference.Instance.BfSearch<ControlNode>(flyIconTextIconId);
                flyIconNode.DrawOrder = 100;

                var loopNodeId = string.Format("loop_{0}", loopCounter);
                var loopIconNode = flyingIconsResourceReference.Instance.BfSearch<ControlNode>(loopNodeId);
                loopIconNode.DrawOrder = 200;

                // The show node is chosen by the multiplier mapped to the target icon, and its
                // show state length is split in two around the reel icon swap below.
                var binIconTextIconId = string.Format("show_{0}", ChasingFirefliesConstants.WildIconMultipliers[iconInfo.ToIcon]);
                var binIconTextNode = flyingIconsResourceReference.Instance.BfSearch<ControlNode>(binIconTextIconId);
                float showDuration = binIconTextNode.FindStateDuration("show");
                binIconTextNode.DrawOrder = 1;

                // Decremented while building, so each icon's ChangeTextAction carries its own
                // value: a counter of 5 with three icons shows 4, then 3, then 2.
                collectCount--;

                // syncPoint holds the fly sequence until a sixth of the lamp release duration has
                // passed. Meanwhile the lamp is reset to idle, and this icon's group waits until
                // the lamp reaches release again.
                var syncPoint = new WaitAction();
                var oneActionsBuilder = ParallelActionBuilder.CreateActionBuilder();
                oneActionsBuilder.Add(new SeriesAction(new AbstractIntervalAction[]
                {
                    new ChangeStateAction("idle", () => _lampAnim.StateMachine, false),
                    new WaitStateAction("release",new StateMachineSource(() => _lampAnim.StateMachine))
                }));

                oneActionsBuilder.Add(new SeriesAction(new AbstractIntervalAction[]
                {
                    new DelayAction(lightAnimDuration / 6f),
                    new FuncIntervalAction(() => syncPoint.Skip = true)
                }));

                var flyAnimationActionBuilder = SeriesActionBuilder.CreateActionBuilder();
                flyAnimationActionBuilder.Add(syncPoint);
                flyAnimationActionBuilder.Add(new ChangeTextAction(string.Format("{0}", collectCount), () => _collectText));
                flyAnimationActionBuilder.Add(new ChangeStateAction("default", () => loopIconNode.StateMachine, false));
                // Only the first icon starts the background circle, in parallel with waiting for
                // its loop to show; every later icon only waits.
                if (circleCounter == 0 && backgroundCircleAnimationNode != null)
                {
                    var backgroundsBuilder = ParallelActionBuilder.CreateActionBuilder();
                    backgroundsBuilder.Add(new WaitStateAction("show", new StateMachineSource(() => loopIconNode.StateMachine)));
                    backgroundsBuilder.Add(new ChangeStateAction("show", () => backgroundCircleAnimationNode.StateMachine, false));
                    flyAnimationActionBuilder.AppendBuilder(backgroundsBuilder);
                }
                else
                {
                    flyAnimationActionBuilder.Add(new WaitStateAction("show", new StateMachineSource(() => loopIconNode.StateMachine)));
                }

                // Data is empty only after the last icon was taken, so the background circle ends
                // with the final release.
                if (data.Count == 0 && backgroundCircleAnimationNode != null)
                {
                    flyAnimationActionBuilder.Add(new ChangeStateAction("end", () => backgroundCircleAnimationNode.StateMachine, false));
                }

                flyAnimationActionBuilder.Add(new WaitStateAction("release", new StateMachineSource(() => flyIconNode.StateMachine)));
                if (_logoAnim != null)
                {
                    flyAnimationActionBuilder.Add(new ChangeStateAction("default", () => _logoAnim.StateMachine, false));
                }
                // While the multiplier shows at the icon's position, the logo win state and sound
                // play if both exist, and the fly icon resets to default.
                var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
                parallelActionBuilder.Add(gameFieldPresenter.ShowReset(binIconTextIconId, iconInfo));
                parallelActionBuilder.Add(gameFieldPresenter.PlayAll(binIconTextIconId, "show"));
                if (_logoSoundNode != null && _logoAnim != null)
                {
                    parallelActionBuilder.Add(new ChangeStateAction("win", () => _logoAnim.StateMachine, false));
                    parallelActionBuilder.Add(new PlaySoundViaPlayerAction(() => _logoSoundNode,true));
                }
                parallelActionBuilder.Add(new ChangeStateAction("default", () => flyIconNode.StateMachine, false));
                parallelActionBuilder.Add(new DelayAction(showDuration / 2));
                flyAnimationActionBuilder.AppendBuilder(parallelActionBuilder);
                // The reel icon is switched to ToIcon halfway through the show; the other half
                // plays out before the presenter is hidden.
                flyAnimationActionBuilder.Add(new ChangeReelIconDrawIdAction(_reelEngine, iconInfo.ToIcon, iconInfo.ReelIndex, iconInfo.LineIndex));
                flyAnimationActionBuilder.Add(new DelayAction(showDuration / 2));
                flyAnimationActionBuilder.Add(gameFieldPresenter.HideAll());

                // Each icon plays in its own channel (ChasingFirefliesWildReleasingFeature0, then
                // 1, and so on), with a matching WaitForChannelStopAction collected for it.
                var channelName = string.Format("{0}{1}", "ChasingFirefliesWildReleasingFeature", circleCounter);
                oneActionsBuilder.Add(new PlayInChannelAction(channelName, flyAnimationActionBuilder.Build(), _animationPlayer, true));

                seriesActionBuilder.AppendBuilder(oneActionsBuilder);
                allFlyActionsBuilder.Add(new WaitForChannelStopAction(channelName, _animationPlayer));
                circleCounter++;

                loopCounter++;
                loopCounter = loopCounter > 8 ? 1 : loopCounter;
            }

            // Only after every collected channel has stopped are the presenter disposed and the
            // scene removed from the holder.
            seriesActionBuilder.AppendBuilder(allFlyActionsBuilder);
            seriesActionBuilder.Add(gameFieldPresenter.Dispose());
            seriesActionBuilder.Add(new RemoveChildFromHolderAction(flyingIconsResourceReference.Instance, true));

            return seriesActionBuilder.Build();
        }
    }
}
