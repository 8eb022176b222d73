/*
 * Builds the roaming-wild animations on top of the base roaming-wild source. Each wild move runs
 * several parts in parallel: an optional row fade-out, a state and text animation on the flying
 * wild, a delayed move to the destination, and a leaf effect from the source cell to the
 * destination cell. A destination with a negative reel index sends the wild off the field, 300
 * units left of reel 0 on that line, where it fades out instead of landing. An extra
 * "MergeMultiplier Set" waits a scene-timed delay and then shows merge effects with multiplier
 * labels on the cells.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationActions.Transform;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.RoamingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Arguments = BRITEVEX.AnimationActions.Hierarchy.Arguments;

namespace BRITEVEX.Machines.Games.Game398.Slot.RoamingWild
{
    internal class PrinceRoamingWildActionSource : RoamingWildActionSource
    {
        /// <summary>
        /// Format string with {0} standing for the multiplier. It is read when the jump and merge
        /// actions are built, not when they play.
        /// </summary>
        private string _multiplierPattern;
        public PrinceRoamingWildActionSource()
        {
            _multiplierPattern = "{0}";
        }

        /// <summary>
        /// Fluent setter that returns this instance. It only affects actions built after the call,
        /// because each label string is formatted when its action is created.
        /// </summary>
        public PrinceRoamingWildActionSource WithMultiplierPattern(string pattern)
        {
            _multiplierPattern = pattern;
            return this;
        }

        /// <summary>
        /// Keeps every set from the base class and adds "MergeMultiplier Set". Assigning through
        /// the indexer replaces an existing entry with that key instead of throwing.
        /// </summary>
        protected override Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            var dict = base.FillAnimationSets();
            dict["MergeMultiplier Set"] = MergeMultiplierSetFunc;
            return dict;
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // Feature scene objects are attached under the node with id holder_feature_roaming.
            FeatureHolder = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_feature_roaming");
        }

        /// <summary>
        /// The parallel builder starts every part at once, so the sequencing comes from inside the
        /// parts. The move waits for the timer_wait_move duration before it starts, while the jump
        /// states and the leaf effect run from the start.
        /// </summary>
        protected override AbstractIntervalAction GetWildMovingAnimation(AbstractNode root, BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsEngineDto positionOnReelsEngineDto, IIconLocation fromPosition, IIconLocation toPosition, int multiplier)
        {
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            var destPos = GetDestinationSceneObject(positionOnReelsEngineDto, toPosition);
            var sceneRoaming = GetRoamingWildSceneObject(fromPosition, root);
            // Decided once here and passed into the jump animation; the destination and leaf
            // helpers run the same IsFadeOut check on toPosition themselves.
            var fadeOut = IsFadeOut(toPosition);
            
            if (fadeOut)
            {
                // Fades the row on the destination line. For an off-field move, that is the line
                // the wild leaves along.
                actionBuilder.Add(GetFadeOutAnim(root, toPosition.LineIndex));
            }
            
            actionBuilder.Add(GetJumpAnim(sceneRoaming, multiplier, fadeOut, _multiplierPattern));
            actionBuilder.Add(GetMoveAnim(root, sceneRoaming, destPos));
            actionBuilder.Add(GetLeafAnim(root, positionOnReelsEngineDto, fromPosition, toPosition));

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction GetPlaySoundWildMoving(AbstractNode root)
        {
            var soundWildMoving = root.BfSearch<ControlNode>("roaming_sound");
            // The sound node is found now, during the build, and the lambda hands back that
            // captured node when the action plays.
            return new PlaySoundViaStatesAction("play", "default", () => soundWildMoving, true, false, "0");
        }

        /// <summary>
        /// Returns the wild and the leaf effect of the source cell to "default" in parallel. The
        /// leaf id uses the same reel/line naming as GetLeafAnim, so both reset the node that the
        /// move animated.
        /// </summary>
        protected override AbstractIntervalAction ResetRoamingWildsAnimation(AbstractNode root, IIconLocation fromPosition)
        {
            var roamingWild = GetRoamingWildSceneObject(fromPosition, root);
            var leaf = root.FindById<ControlNode>($"leaf_anim_reel_{fromPosition.ReelIndex}_line_{fromPosition.LineIndex}");
            
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            actionBuilder.Add(new ChangeStateAction("default", () => roamingWild.StateMachine, false));
            actionBuilder.Add(new ChangeStateAction("default", () => leaf.StateMachine, false));
            return actionBuilder.Build();
        }

        protected override string GetResourceReferencePath()
        {
            return "slot/popups/FlyIcon/scene.object";
        }

        private static Vector2D GetDestinationSceneObject(BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsEngineDto positionOnReelsEngineDto, IIconLocation destPosition)
        {
            if (IsFadeOut(destPosition))
            {
                var fadeOutPosition = positionOnReelsEngineDto.GetWorldPositionOnReels(0, destPosition.LineIndex);
                fadeOutPosition.X -= 300;
                return fadeOutPosition;
            }
            
            return positionOnReelsEngineDto.GetWorldPositionOnReels(destPosition.ReelIndex, destPosition.LineIndex);
        }

        private static AbstractIntervalAction GetFadeOutAnim(AbstractNode root, int lineIndex)
        {
            var fadeOutAnim = root.FindById<ControlNode>($"fade_out_anim_{lineIndex}");
            // If the scene has no fade-out node for this line, a zero-length action keeps the
            // parallel group valid and nothing fades.
            if (fadeOutAnim == null)
            {
                return new EmptyIntervalAction(0);
            }
            
            // The two state names are passed as the played state ("show") and the state to switch
            // to afterwards ("default").
            var animatorInterval = new WaitAndChangeStateAction("show", "default", fadeOutAnim, false);
            return animatorInterval;
        }

        /// <summary>
        /// State choice, for example: multiplier 3 not fading plays "jump_multiplier" and then
        /// "static_multiplier". Multiplier 1 fading plays "fade_out" and then "default". A fade-out
        /// always ends in "default".
        /// </summary>
        private static AbstractIntervalAction GetJumpAnim(ControlNode roamingWild, int multiplier, bool isFadeOut, string multiplierPattern)
        {
            var state = isFadeOut
                ? (multiplier < 2 ? "fade_out" : "fade_out_multiplier")
                : (multiplier < 2 ? "jump" : "jump_multiplier");
            
            var next = isFadeOut
                ? "default"
                : (multiplier < 2 ? "static" : "static_multiplier");
            
            // The label is set twice: once in parallel at the start, and again after the state
            // sequence finishes.
            return new ParallelInterval
                (
                    new ChangeTextAction(string.Format(multiplierPattern, multiplier), () => roamingWild, false),
                    new SeriesAction
                    (
                        new WaitAndChangeStateAction(state, next, roamingWild, false), 
                        new ChangeTextAction(string.Format(multiplierPattern, multiplier), () => roamingWild, false)
                    )
                );
        }

        private static AbstractIntervalAction GetMoveAnim(AbstractNode root, ControlNode roamingWild, Vector2D destinationPosition)
        {
            // Both durations come from the "play" state of timer nodes in the scene, so the move
            // timing is tuned in the scene data rather than in code.
            var waitMoveDuration = ActionHelpers.FindStateDuration(root.FindById<ControlNode>("timer_wait_move"),"play");
            var moveDuration = ActionHelpers.FindStateDuration(root.FindById<ControlNode>("timer_move"),"play");
            
            return new SeriesAction
                (
                    new DelayAction(waitMoveDuration),
                    new MoveAction(roamingWild, destinationPosition, moveDuration)
                );
        }

        /// <summary>
        /// A wild that leaves the field gets no leaf effect, so this returns a zero-length action
        /// for a fade-out destination.
        /// </summary>
        private static AbstractIntervalAction GetLeafAnim(AbstractNode root, BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto.PositionOnReelsEngineDto positionOnReelsEngineDto, IIconLocation fromPosition, IIconLocation toPosition)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            if (IsFadeOut(toPosition))
            {
                return new EmptyIntervalAction(0);
            }

            // The series places the leaf on the source cell and plays "start" there. It then moves
            // the leaf to the destination cell and sets "end".
            var leaf = root.FindById<ControlNode>($"leaf_anim_reel_{fromPosition.ReelIndex}_line_{fromPosition.LineIndex}");
            actionBuilder.Add(new ChangePositionOnReelAction(positionOnReelsEngineDto, fromPosition.ReelIndex, fromPosition.LineIndex, () => leaf, false));
            actionBuilder.Add(new WaitAndChangeStateAction("start", "default", leaf, false));
            actionBuilder.Add(new ChangePositionOnReelAction(positionOnReelsEngineDto, toPosition.ReelIndex, toPosition.LineIndex, () => leaf, false));
            actionBuilder.Add(new ChangeStateAction("end", () => leaf.StateMachine, false));

            return actionBuilder.Build();
        }

        /// <summary>
        /// Casts the current view DTO to PrinceRoamingWildModelDto; any other DTO type throws
        /// InvalidCastException here. With no merge entries, the result is a zero-length action and
        /// no sound plays.
        /// </summary>
        private AbstractIntervalAction MergeMultiplierSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var sourceData = (PrinceRoamingWildModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            if (sourceData.MergeIconInfo.Count() == 0)
            {
                return new EmptyIntervalAction(0f);
            }

            var positionOnReels = GetPositionOnReelsEngineDto(featureContext);
            var root = GetFeatureRootNode(featureBuilderViewInfo);
            // The whole merge group starts only after the "play" duration of
            // timer_wait_merge_anim.
            var waitAnimationDuration = ActionHelpers.FindStateDuration(root.FindById<ControlNode>("timer_wait_merge_anim"),"play");

            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            
            actionBuilder.Add(new DelayAction(waitAnimationDuration));
            
            var actions = new List<AbstractIntervalAction>();
            
            var soundMultiplier = root.BfSearch<ControlNode>("roaming_with_multiplier");
            // The multiplier sound goes into the same parallel group as the merge effects, so it
            // starts together with them.
            actions.Add(new PlaySoundViaStatesAction("play", "default", () => soundMultiplier, true, false, "0"));
            
            foreach (var icon in sourceData.MergeIconInfo)
            {
                // Icons rejected by IconShouldMove get no merge effect.
                if (IconShouldMove(icon.PositionIconInfo))
                {
                    var mergeEffectObjectName = $"merge_anim_reel_{icon.PositionIconInfo.ReelIndex}_line_{icon.PositionIconInfo.LineIndex}";
                    var mergeEffect = root.FindById<ControlNode>(mergeEffectObjectName);
                
                    // Positioning, the label and the "start" state for one cell are all in one
                    // parallel group, so they begin at the same moment.
                    actions.Add(new ChangePositionOnReelAction(positionOnReels, icon.PositionIconInfo.ReelIndex, icon.PositionIconInfo.LineIndex, () => mergeEffect, false));
                    actions.Add(new ChangeTextAction(string.Format(_multiplierPattern, icon.Multiplier), () => mergeEffect, false));
                    actions.Add(new WaitAndChangeStateAction("start", "default", mergeEffect, false));   
                }
            }

            actionBuilder.Add(new ParallelInterval(actions));
            
            return actionBuilder.Build();
        }

        /// <summary>
        /// A negative reel index is the marker for a destination off the reels.
        /// </summary>
        private static bool IsFadeOut(IIconLocation toPosition)
        {
            return toPosition.ReelIndex < 0;
        }        
    }
}
