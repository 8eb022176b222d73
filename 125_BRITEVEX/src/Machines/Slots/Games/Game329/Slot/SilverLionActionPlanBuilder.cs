 /*
  * Builds the win-animation plans for the Silver Lion slot and adds a super-stack big-video
  * sequence to the base wild builder's scatter, regular, free-spin and auto-spin plans. Each Build
  * method asks the stack detector for a super stack in the current spin response. When no valid
  * stack is found, the scatter, free-spin and auto-spin plans fall back to the base plan
  * unchanged. The private helpers build start, delay and stop intervals that drive the big-video
  * activator, the icon animations and the icon sounds, and each helper returns an empty interval
  * for an invalid stack. Low icons (those not in SilverLionUtils.HighIcons) play the video twice,
  * so their timings use doubled or extra durations.
  */
 using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.BaseGame;
using static ReelsEngine.BaseGame.ActionPlans;
// using ReelsEngine.BaseGame.ActionPlans.Interfaces; (a namespace the program does not hold; nothing of it is used here)
using ReelsEngine.BaseGame.AnimatableObject;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.Lines;
using ReelsEngine.Prioritized;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.ReelsEngine;
using BRITEVEX.SlotEventDispatcher;
using static ReelsEngine.BaseGame.ActionPlans.Line;
using Line = ReelsEngine.BaseGame.ReelNetAPI.Line;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    class SilverLionActionPlanBuilder : RegularWildActionPlanBuilder
    {
        /// <summary>
        /// Drives the big video and the multiplier and background nodes; its AnimationDuration sets
        /// every super-stack timing in this builder.
        /// </summary>
        private readonly SilverLionBigVideoActivator _bigVideoActivator;
        private readonly ResponseSuperStackDetector _stackDetector;
        private readonly IIconModel _iconModel;
        private readonly MakeRequest<SpinResponseEx> _makeRequest;

        public SilverLionActionPlanBuilder(ReelEngine engine, ISlotEventDispatcher slotEventDispatcher, ILineModel lineModel, IReelsLinesObject lineRenderer, string animationName, IReelAnimationActivator anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<int> wildIcons, List<int> scatterIcons, IWildEnumerator wildEnumerator, SilverLionBigVideoActivator bigVideoActivator, SlotParams slotParams, IIconModel iconModel, MakeRequest<SpinResponseEx> makeRequest) : base(engine, slotEventDispatcher, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, scatterIcons, wildEnumerator)
        {
            _bigVideoActivator = bigVideoActivator;
            _iconModel = iconModel;
            _makeRequest = makeRequest;
            // The detector is sized from the slot's column and row counts and given the wild icon
            // list, so a 5-column, 3-row slot yields Size(5, 3).
            _stackDetector = new ResponseSuperStackDetector(new Size(slotParams.SlotColumns, slotParams.SlotRows), wildIcons);
        }

        /// <summary>
        /// With a valid stack, the start-spin sound is stopped and the super-stack start interval
        /// runs to completion before the base scatter animation begins.
        /// </summary>
        public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            var superStack = _stackDetector.GetSuperStack(_makeRequest.CurrentResponse);
            
            if (!superStack.IsValid)
            {
                return base.BuildScatterLineAnimation(winLines, viewReels, config, anticipatorConfig, sounds);
            }
            
            return new SequenceInterval(
                Sounds.Stop(sounds.GetStartSpinSound()),
                GetSuperStackStartAction(superStack),
                base.BuildScatterLineAnimation(winLines, viewReels, config, anticipatorConfig, sounds)
            );
        }

        /// <summary>
        /// Unlike the other builders, this one has no early return: every super-stack step is
        /// either checked or wrapped, so an invalid stack becomes empty intervals and only the line
        /// animations and line sound remain.
        /// </summary>
        public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            var superStack = _stackDetector.GetSuperStack(_makeRequest.CurrentResponse);
            var animationLines = new AnimationLinesData();
            var animation = new AnimationLinesDataItem();

            // Line index 0 is skipped and the rest are one-based, so a win on LineIndex 3 adds
            // lineModel.GetLine(2) to the single batch item.
            var commonLines = winLines.Where(line => line.LineIndex != 0);
            foreach (var commLine in commonLines)
            {
                animation.LinesBatch.Add(lineModel.GetLine(commLine.LineIndex - 1));
            }
            animationLines.Add(animation);

            var scatter = winLines.Where((line) => line.LineIndex != 0);
            foreach (var scat in scatter)
            {
                animation = MakeExcludedLineDataItem(scat, viewReels);
                animationLines.Add(animation);
            }


            // In parallel, a repeat of [stop spin sound and start the stack, stop it with reInit
            // true, then the line animations] runs alongside a wait of GetSuperStackDelay followed
            // by the line sound. After both finish, a final stop runs with reInit false. The delay
            // makes the line sound start only after the video has played once for high icons or
            // twice for low icons. Wrapping with GetSuperStackAction keeps the start-spin sound
            // stop out of the plan for an invalid stack, because only the start action checks
            // validity itself.
            return new SequenceInterval(
                new ParallelInterval(
                    new RepeatInterval(
                        new SeriesAction(
                            GetSuperStackAction(
                                new SequenceInterval(
                                    Sounds.Stop(sounds.GetStartSpinSound()),
                                    GetSuperStackStartAction(superStack)),
                                superStack),
                            GetSuperStackAction(
                                GetSuperStackStopAction(superStack, true),
                                superStack),
                            StartLineAnimations(engine, lineRenderer, animationLines, animationName, (float) config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator)
                        ),
                        0),
                    new SeriesAction(
                        GetSuperStackDelay(superStack),
                        GetStartLineSoundAction(animationLines, config, sounds)
                    )
                ),
                GetSuperStackAction(GetSuperStackStopAction(superStack, false), superStack)
            );
        }
        /// <summary>
        /// Free-spin plan with a valid stack: start, then stop with reInit false, then the base
        /// free-spin animation; unlike the scatter plan, it leaves the start-spin sound playing.
        /// </summary>
        public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            var superStack = _stackDetector.GetSuperStack(_makeRequest.CurrentResponse);
            
            if (!superStack.IsValid)
            {
                return base.BuildFreeSpinsLineAnimation(winLines, viewReels, config, sounds);
            }
            
            return new SequenceInterval(
                GetSuperStackStartAction(superStack),
                GetSuperStackStopAction(superStack, false),
                base.BuildFreeSpinsLineAnimation(winLines, viewReels, config, sounds)
            );
        }
        /// <summary>
        /// The auto-spin plan follows the same start, stop, base order as the free-spin plan.
        /// </summary>
        public override AbstractIntervalAction BuildAutoSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            var superStack = _stackDetector.GetSuperStack(_makeRequest.CurrentResponse);
            
            if (!superStack.IsValid)
            {
                return base.BuildAutoSpinsLineAnimation(winLines, viewReels, config, sounds);
            }
            
            return new SequenceInterval(
                GetSuperStackStartAction(superStack),
                GetSuperStackStopAction(superStack, false),
                base.BuildAutoSpinsLineAnimation(winLines, viewReels, config, sounds)
            );
        }

        /// <summary>
        /// Returns baseAction only for a valid stack; it is used where the wrapped action does not
        /// check validity itself.
        /// </summary>
        private static AbstractIntervalAction GetSuperStackAction(AbstractIntervalAction baseAction, SuperStackDescription stack)
        {
            return stack.IsValid ? baseAction : new EmptyIntervalAction();
        }

        /// <summary>
        /// The timed empty action makes the interval last at least one video duration. Meanwhile
        /// the stack's additional icons loop the "repeated" animation and the stack icon's sound
        /// plays.
        /// </summary>
        private AbstractIntervalAction GetSuperStackStartAction(SuperStackDescription superStack)
        {
            if (!superStack.IsValid) return new EmptyIntervalAction();

            var actions = new List<AbstractIntervalAction>();
            // Low icons are those not in HighIcons; their video is started again when the interval
            // finishes, and GetSuperStackDelay matches this with a doubled wait.
            var oneComponent = !SilverLionUtils.HighIcons.Contains(superStack.IconId);
            var bigVideoParams = new BigVideoParameters(superStack);
            var duration = _bigVideoActivator.AnimationDuration();
            
            actions.Add(new EmptyIntervalAction().WithDuration(duration));
            actions.AddRange(superStack.AdditionalIcons.Select(icon => StartAnimationOnIcon(engine, icon.ReelId, icon.RowId, "repeated")));
            actions.Add(Sounds.Play(_iconModel.GetIconSound(superStack.IconId)));

            var action = new ParallelInterval(actions);
            
            // The video is started from the Beginning event, so it runs alongside the parallel
            // actions rather than before them.
            action.Beginning += () => _bigVideoActivator.Start(bigVideoParams);
            if (oneComponent)
            {
                action.Done += () => _bigVideoActivator.Start(bigVideoParams);
            }
            return action;
        }

        /// <summary>
        /// For a video Duration of 40, a low icon yields a wait of 80 and a high icon a wait of 40;
        /// an invalid stack yields an empty interval.
        /// </summary>
        private AbstractIntervalAction GetSuperStackDelay(SuperStackDescription superStack)
        {
            if (!superStack.IsValid) return new EmptyIntervalAction();
            
            var oneComponent = !SilverLionUtils.HighIcons.Contains(superStack.IconId);
            var stopDelay = oneComponent ? 2 : 1;
            var duration = _bigVideoActivator.AnimationDuration();
            
            return new EmptyIntervalAction().WithDuration(duration * stopDelay);
        }

        /// <summary>
        /// Stops the video and multiplier display, the additional icons' "repeated" animation and
        /// the icon sound, all in parallel. Low icons first wait one video duration so their second
        /// playback can finish, while high icons stop at once.
        /// </summary>
        private AbstractIntervalAction GetSuperStackStopAction(SuperStackDescription superStack, bool reInit)
        {
            if (!superStack.IsValid) return new EmptyIntervalAction();
            
            var isOneComponent = !SilverLionUtils.HighIcons.Contains(superStack.IconId);
            // reInit is passed inverted: the mid-sequence stop with reInit true builds parameters
            // with false, and the final stop builds them with true.
            var bigVideoParams = new BigVideoParameters(superStack, !reInit);
            var duration = _bigVideoActivator.AnimationDuration();
            var actions = new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() => _bigVideoActivator.Stop(bigVideoParams))
            };
            actions.AddRange(superStack.AdditionalIcons.Select(icon => StopAnimationOnIcon(engine, icon.ReelId, icon.RowId, "repeated")));
            actions.Add(Sounds.Stop(_iconModel.GetIconSound(superStack.IconId)));
            
            return new SeriesAction(
                new EmptyIntervalAction().WithDuration(isOneComponent ? duration : 0),
                new ParallelInterval(actions)
            );
        }
    }
}
