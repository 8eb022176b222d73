/*
 * Decides each reel's stop delay and anticipation flags, handling one scatter icon with its own
 * rules. For the anticipation entry that matches that scatter, it counts the scatters actually
 * visible on each stopping reel and adds them to AllAttempts. On that entry's last reel, if the
 * total is below MinIconsForWin, it stops that anticipation on every reel. All other entries go
 * through the base CollectAnticipationParams and are locked once their last reel is reached. Any
 * stop actions collected for a reel run only after that reel has stopped.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Config;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Components.Actions.Stop;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StackedScatter
{
    internal class StackedScatterPromoSlotStopAction : SlotStopAction
    {
        private readonly int _scatterId;

        public StackedScatterPromoSlotStopAction(int scatterId, ReelEngine engine, List<List<int>> viewReels,
            ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivators)
            : base(engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivators)
        {
            _scatterId = scatterId;
        }

        protected override ReelStopParams CollectParams(int reel)
        {
            if (!SpinConfig.UseAnticipation)
            {
                // With anticipation off, a reel uses the normal stop delay and has no follow-up
                // action.
                return new ReelStopParams(SpinConfig.SpinStopDelay, new EmptyIntervalAction(0));
            }

            var anticipationPlayAttempts = CalculateSuccessAttempts(reel);

            // The |= keeps the anticipation delay switched on for every later reel once it has
            // started.
            UseAnticipationDelay |= DelayStarted(anticipationPlayAttempts);
            var delay = UseAnticipationDelay
                ? AnticipationConfig.ContinueDurationAnticipating
                : SpinConfig.SpinStopDelay;

            var isSetAnticipatable = false;
            var isSetAnticipating = false;

            var nextSuccessAnticipationDone = new List<AbstractIntervalAction>();
            for (var index = 0; index < AnticipationConfig.AnticipationIcons.Length; index++)
            {
                if (_scatterId == AnticipationConfig.AnticipationIcons[index])
                {
                    // Counts visible scatter icons on this reel only, not the engine's attempt
                    // estimate used for other entries.
                    var scattersCount = ViewReels[reel].Count(icon => icon == _scatterId);
                    if (scattersCount > 0)
                    {
                        isSetAnticipating = true;
                        // This is read before the reel's own scatters are added, so a reel is
                        // anticipatable only if earlier reels already showed scatters. For
                        // example, 2 scatters on reel 0 give false and a total of 2, then 1
                        // scatter on reel 1 gives true and a total of 3.
                        isSetAnticipatable = AllAttempts[index] > 0;
                        AllAttempts[index] += scattersCount;
                    }

                    var reels = AnticipationConfig.AnticipationReels[index];
                    // On the entry's last anticipation reel, a total below the minimum clears both
                    // flags and queues a stop. For example, a minimum of 3 with a total of 2 stops
                    // anticipation.
                    if (reel == reels[reels.Length - 1] && AllAttempts[index] < AnticipationConfig.MinIconsForWin[index])
                    {
                        isSetAnticipating = false;
                        isSetAnticipatable = false;
                        nextSuccessAnticipationDone.Add(StopAnticipations(index));
                        continue;
                    }
                }
                else
                {
                    var isLastAnticipation = CollectAnticipationParams(reel, index, anticipationPlayAttempts,
                        ref isSetAnticipatable, ref isSetAnticipating);
                    // The lock ensures an entry's stop actions are queued only once, on the reel
                    // that ends its anticipation.
                    if (IsLocked[index] || !isLastAnticipation)
                        continue;

                    IsLocked[index] = true;
                    nextSuccessAnticipationDone.AddRange(StopAnticipatorForIndex(index, anticipationPlayAttempts[index]));
                }
            }

            return new ReelStopParams(delay, isSetAnticipatable, isSetAnticipating,
                GetDisableAction(reel, nextSuccessAnticipationDone));
        }

        private AbstractIntervalAction GetDisableAction(int reel, List<AbstractIntervalAction> disableActions)
        {
            if (disableActions.Count > 0)
            {
                // The queued actions wait for this reel to finish stopping and then run in series;
                // with nothing queued an empty action is returned.
                disableActions.Insert(0, new WaitForReelStop(Engine, reel));
                return new SeriesAction(disableActions);
            }

            return new EmptyIntervalAction();
        }

        private AbstractIntervalAction StopAnticipations(int index)
        {
            return new FuncIntervalAction(() =>
            {
                for (int reel = 0; reel < Engine.ReelConfig.ReelCount; reel++)
                {
                    // Stops this anticipation index's activator on every reel of the engine, not
                    // only the current one.
                    AnticipatorActivators.Stop(new ReelActivatorParameters(reel, index, -1, index));
                }
            });
        }
    }
}
