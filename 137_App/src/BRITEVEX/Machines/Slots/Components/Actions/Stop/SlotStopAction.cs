// Stand-in written from its callers (BonusBlinkSlotStopAction, StackedScatterPromoSlotStopAction and the machines'
// stop actions that derive from them): the regular slot-stop action, which no file holds. It stops the reels one after
// another, each with the parameters CollectParams gives it (stop delay, whether the next reel accelerates, whether the
// anticipator shows), then waits for the slot to stop and ends the spin sounds. The anticipation bookkeeping
// (AllAttempts, IsLocked, UseAnticipationDelay) is the state the overriders read and write.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Config;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;

namespace BRITEVEX.Machines.Slots.Components.Actions.Stop
{
    internal class SlotStopAction : BaseAction
    {
        protected ReelEngine Engine;
        protected List<List<int>> ViewReels;
        protected ISpinConfig SpinConfig;
        protected IAnticipationConfig AnticipationConfig;
        protected IReelSoundModel Sounds;
        protected IReelAnimationActivator AnticipatorActivators;

        /// <summary>Per anticipation icon: how many of its anticipation reels have been reached so far.</summary>
        protected int[] AllAttempts;
        /// <summary>Per anticipation icon: set once the icon can no longer reach its winning count.</summary>
        protected bool[] IsLocked;
        /// <summary>Set once a reel's anticipation started; later reels then stop with the anticipation delay.</summary>
        protected bool UseAnticipationDelay;

        internal SlotStopAction(ReelEngine engine, List<List<int>> viewReels, ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators)
        {
            Engine = engine;
            ViewReels = viewReels;
            SpinConfig = spinConfig;
            AnticipationConfig = anticipationConfig;
            Sounds = sounds;
            AnticipatorActivators = anticipatorActivators;
        }

        private int AnticipationIconCount => AnticipationConfig?.AnticipationIcons?.Length ?? 0;

        protected override AbstractIntervalAction Build()
        {
            AllAttempts = new int[AnticipationIconCount];
            IsLocked = new bool[AnticipationIconCount];
            UseAnticipationDelay = false;

            var actions = new List<AbstractIntervalAction>();
            for (var reel = 0; reel < ViewReels.Count; reel++)
            {
                var parameters = CollectParams(reel);
                actions.Add(CreateReelStopAction(reel, parameters));
                actions.Add(parameters.DisableAnticipatorAction ?? new EmptyIntervalAction());
            }
            actions.Add(new WaitForSlotStop(Engine));
            actions.Add(new StopSoundAction(Sounds.GetReelAccelerationSound()));
            actions.Add(new FadeStopSoundAction(Sounds.GetStartSpinSound()));
            return new SeriesAction(actions);
        }

        /// <summary>The stop parameters of one reel; called once per reel, in reel order.</summary>
        protected virtual ReelStopParams CollectParams(int reel)
        {
            if (!SpinConfig.UseAnticipation || AnticipationIconCount == 0)
                return new ReelStopParams(SpinConfig.SpinStopDelay, new EmptyIntervalAction());
            return GetReelStopParams(reel, CalculateSuccessAttempts(reel));
        }

        /// <summary>Per anticipation icon: how many of the reels before this one show it.</summary>
        protected virtual int[] CalculateSuccessAttempts(int reel)
        {
            var attempts = new int[AnticipationIconCount];
            for (var i = 0; i < attempts.Length; i++)
            {
                var icon = AnticipationConfig.AnticipationIcons[i];
                for (var r = 0; r < reel && r < ViewReels.Count; r++)
                {
                    if (ViewReels[r].Contains(icon))
                        attempts[i]++;
                }
            }
            return attempts;
        }

        /// <summary>Whether the hits so far start the anticipation delay.</summary>
        protected virtual bool DelayStarted(int[] successAttempts) => successAttempts.Any(a => a > 0);

        protected virtual int GetDelay(int reel)
            => UseAnticipationDelay ? AnticipationConfig.ContinueDurationAnticipating : SpinConfig.SpinStopDelay;

        /// <summary>The reel anticipates (delay, acceleration, anticipator) once the hits so far started the delay.</summary>
        protected virtual ReelStopParams GetReelStopParams(int reel, int[] successAttempts)
        {
            UseAnticipationDelay |= DelayStarted(successAttempts);
            var delay = GetDelay(reel);
            var anticipate = UseAnticipationDelay && reel > 0;
            return new ReelStopParams(delay, anticipate, anticipate, new EmptyIntervalAction());
        }

        /// <summary>
        /// The anticipation icon at index on this reel: when the reel is one of the icon's anticipation reels and the hits so
        /// far leave the icon one short of its winning count or nearer, the reel anticipates (both flags set). Answers
        /// whether this reel is the icon's last anticipation reel.
        /// </summary>
        protected virtual bool CollectAnticipationParams(int reel, int index, int[] successAttempts, ref bool isSetAnticipatable,
            ref bool isSetAnticipating)
        {
            var reels = AnticipationConfig.AnticipationReels?[index];
            if (reels == null || !reels.Contains(reel))
                return false;
            if (successAttempts[index] > 0 && successAttempts[index] + 1 >= AnticipationConfig.MinIconsForWin[index])
            {
                isSetAnticipatable = true;
                isSetAnticipating = true;
            }
            return reels[reels.Length - 1] == reel;
        }

        protected virtual AbstractIntervalAction CreateReelStopAction(int reel, ReelStopParams parameters)
        {
            return new SingleReelStopAction(Engine, reel, ViewReels[reel], parameters.Delay, parameters.ShowAnticipator,
                AnticipationConfig, parameters.AddAccelerationFromNextReel, Sounds, AnticipatorActivators);
        }

        /// <summary>Stops the anticipation of the icon at index (count: its hits so far); nothing to stop without hits.</summary>
        protected virtual IEnumerable<AbstractIntervalAction> StopAnticipatorForIndex(int index, int count)
        {
            if (count <= 0)
                return Enumerable.Empty<AbstractIntervalAction>();
            return new AbstractIntervalAction[] { new StopSoundAction(Sounds.GetReelAccelerationSound()) };
        }
    }
}
