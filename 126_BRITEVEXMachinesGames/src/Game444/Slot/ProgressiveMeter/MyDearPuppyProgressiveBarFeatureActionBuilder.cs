/*
 * Builds the animation actions for a collect-progress bar: setting it up, showing and hiding its
 * curtain, locking and unlocking it, moving it after a collect, and clearing it. Each public
 * method makes a new series or parallel builder from the shared action factory container. It
 * chains state, text and progress-bar steps on named scene objects, then returns the built
 * interval action for the caller to run. The counter text shows the remaining amount, ProgressSize
 * minus CurrentProgress. The move action nests the start animation and the item animation, which
 * plays a randomly chosen sound.
 */
using System;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter;

namespace BRITEVEX.Machines.Games.Game444.Slot.ProgressiveMeter
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;
    public class MyDearPuppyProgressiveBarFeatureActionBuilder
    {
        private readonly IActionFactoryContainer _actionFactoryContainer;

        /// <summary>
        /// Picks one of four emotion sound ids on each item-animation build, since Next(4) returns
        /// 0 to 3.
        /// </summary>
        private readonly Random _random;

        public MyDearPuppyProgressiveBarFeatureActionBuilder(
            IActionFactoryContainer actionFactoryContainer, Random random)
        {
            _actionFactoryContainer = actionFactoryContainer;
            _random = random;
        }

        public AbstractIntervalAction BuildInitProgressBarAction(ProgressiveBarFeatureDto dto)
        {
            // Remaining count: with ProgressSize 10 and CurrentProgress 7 this is 3. When progress
            // passes the size the value is clamped to 0, so the text never goes negative.
            int currentValueProgressBar = dto.CollectingInfo.ProgressSize - dto.CollectingInfo.CurrentProgress;

            if (currentValueProgressBar < 0)
            {
                currentValueProgressBar = 0;
            }

            IAnimationBuilder builder = AnimationBuilder.CreateSeries(_actionFactoryContainer);

            // In series, these steps set the remaining text, reset the splash to default, and show
            // the collecting item's static state. They then set the bar to CurrentProgress out of
            // ProgressSize.
            builder.Text.ChangeText("txt_collect", currentValueProgressBar.ToString())
                .State.ChangeState("splash_after_fly", "default", false)
                .State.ChangeState("items", GetItemState(dto.CollectingItemId), false)
                .ProgressBar.InitProgressBar("progress_bar", dto.CollectingInfo.CurrentProgress, dto.CollectingInfo.ProgressSize);

            return builder.Build();
        }

        public AbstractIntervalAction BuildShowProgressBarAction()
        {
            IAnimationBuilder builder = AnimationBuilder.CreateSeries(_actionFactoryContainer);
            
            builder.State.ChangeState("curtainProgressBar", "show", false);

            return builder.Build();
        }

        public AbstractIntervalAction BuildHideProgressBarAction()
        {
            IAnimationBuilder builder = AnimationBuilder.CreateSeries(_actionFactoryContainer);

            builder.State.ChangeState("curtainProgressBar", "hide", false);

            return builder.Build();
        }

        /// <summary>
        /// When immediately is true, the states jump straight to their static end states. Otherwise
        /// a FirstComplete parallel group waits on the show and dis animations while it updates the
        /// dim text. A null dto makes the dim text show 0.
        /// </summary>
        public AbstractIntervalAction BuildLockProgressBarAction(ProgressiveBarFeatureDto dto, bool immediately)
        {
            int currentValueProgressBar = dto != null ? dto.CollectingInfo.ProgressSize - dto.CollectingInfo.CurrentProgress : 0;
            IAnimationBuilder builder = AnimationBuilder.CreateSeries(_actionFactoryContainer);

            if (immediately)
            {
                builder.State.ChangeState("lockProgressive", "static", false);
                builder.State.ChangeState("collect", "dis_static", false);
                builder.Text.ChangeText("txt_collectDim", currentValueProgressBar.ToString());
            }
            else
            {
                builder.Group.Parallel(ParallelType.FirstComplete)
                    .State.WaitState("lockProgressive", "show")
                    .State.WaitState("collect", "dis")
                    .Text.ChangeText("txt_collectDim", currentValueProgressBar.ToString())
                    .Group.End();
            }

            return builder.Build();
        }

        public AbstractIntervalAction BuildUnlockProgressBarAction(bool immediately = false)
        {
            IAnimationBuilder builder = AnimationBuilder.CreateSeries(_actionFactoryContainer);

            if (immediately)
            {
                builder.State.ChangeState("lockProgressive", "default", false)
                    .State.ChangeState("collect", "default", false);
            }
            else
            {
                // The nested series waits for lockProgressive to finish hiding, then returns it to
                // default. Alongside it, the group waits for collect to become active and switches
                // startAnim and the unlock tooltip.
                builder.Group.Parallel(ParallelType.FirstComplete)
                    .Group.Series()
                        .State.WaitState("lockProgressive", "hide")
                        .State.ChangeState("lockProgressive", "default", false)
                    .Group.End()
                    .State.WaitState("collect", "active")
                    .State.ChangeState("startAnim", "unlock", false)
                    .State.ChangeState("tooltipUnlock", "show", false)
                    .Group.End();
            }

            return builder.Build();
        }    
    
        public AbstractIntervalAction BuildShowSplashAction()
        {
            return AnimationBuilder.CreateParallel(_actionFactoryContainer)
                .State.WaitState("splash_after_fly", "show")
                .Build();
        }

        /// <summary>
        /// When IsAvailable is false no steps are added and an empty series is returned. After the
        /// FirstComplete group, startAnim is reset and the bar is set again at CurrentProgress, so
        /// it ends on the data's value.
        /// </summary>
        public virtual AbstractIntervalAction BuildProgressBarMoveAction(ProgressiveBarFeatureDto dto)
        {
            IAnimationBuilder builder = AnimationBuilder.CreateSeries(_actionFactoryContainer);

            int currentValueProgressBar = dto.CollectingInfo.ProgressSize - dto.CollectingInfo.CurrentProgress;

            if (currentValueProgressBar < 0)
            {
                currentValueProgressBar = 0;
            }

            if (dto.CollectingInfo.IsAvailable)
            {
                // Completed when progress reaches or passes the size, for example 10 of 10 or 11
                // of 10.
                bool isProgressiveCompleted = dto.CollectingInfo.CurrentProgress >= dto.CollectingInfo.ProgressSize;

                builder.Group
                    .Parallel(ParallelType.FirstComplete)
                    .Text.ChangeText("txt_collect", currentValueProgressBar.ToString())
                    .ProgressBar.MoveProgressBar("progress_bar", dto.CollectingInfo.PreviousProgress, dto.CollectingInfo.CurrentProgress, 1000)
                    .General.Custom(PlayProgressStringAnimations(isProgressiveCompleted, dto.CollectingItemId))
                    .Group.End()
                    .State.ChangeState("startAnim", "default", false)
                    .ProgressBar.InitProgressBar("progress_bar", dto.CollectingInfo.CurrentProgress, dto.CollectingInfo.ProgressSize);
            }

            return builder.Build();
        }

        public AbstractIntervalAction BuildDisableProgressBarAction()
        {
            IAnimationBuilder builder =  AnimationBuilder.CreateSeries(_actionFactoryContainer);

            // A size of 0 and an empty counter text mark the disabled bar.
            builder.ProgressBar.InitProgressBar("progress_bar", 0, 0)
                 .Text.ChangeText("txt_collect", string.Empty);

            return builder.Build();
        }

        public AbstractIntervalAction ReactionOnArrivalFlyIcon()
        {
            IAnimationBuilder builder = AnimationBuilder.CreateParallel(_actionFactoryContainer);
            
            builder.State.WaitState("collect", "win");

            return builder.Build();
        }

        /// <summary>
        /// Waits on win_final when the bar is completed and on win otherwise, in parallel with the
        /// item animation.
        /// </summary>
        protected AbstractIntervalAction PlayProgressStringAnimations(bool isProgressiveCompleted, int collectingItemId)
        {
            return AnimationBuilder.CreateParallel(_actionFactoryContainer)
                .State.WaitState("startAnim", isProgressiveCompleted ? "win_final" : "win")
                .General.Custom(PlayCollectItemAnimarion(isProgressiveCompleted, collectingItemId))
                .Build();
        }

        /// <summary>
        /// Only a completed bar adds steps. It waits for the item_{id} state while a FirstComplete
        /// group runs a 4000 delay against a series of a 1000 delay and then the sound. Otherwise
        /// the parallel action is empty. The sound id is drawn before the check, so every call uses
        /// a random number even when no sound plays.
        /// </summary>
        private AbstractIntervalAction PlayCollectItemAnimarion(bool isProgressiveCompleted, int collectingItemId)
        {
            IAnimationBuilder builder = AnimationBuilder.CreateParallel(_actionFactoryContainer);
            string soundId = $"emotion_progress_{_random.Next(4)}";

            if (isProgressiveCompleted)
            {
                builder.State.WaitState("items", $"item_{collectingItemId}")
                    .Group.Parallel(ParallelType.FirstComplete)
                        .General.Delay(4000)
                        .Group.Series()
                            .General.Delay(1000)
                            .Sound.PlaySound(soundId, false)
                        .Group.End()
                    .Group.End();
            }

            return builder.Build();
        }
        
        /// <summary>
        /// For example, id 3 gives "item_3_static", the static form of the "item_3" state used when
        /// a completed bar is animated.
        /// </summary>
        private string GetItemState(int collectingItemId)
        {
            return $"item_{collectingItemId}_static";
        }
    }
}
