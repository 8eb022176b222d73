/*
 * Collects the feature ids started by one trigger and turns them into a single action. Force ids
 * start together, and the ids in each of up to ten level slots start together; each level starts
 * after the previous one has finished, while the force group runs beside the whole level sequence.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.SlotEventDispatcher;

using System;
using System.Collections.Generic;


namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Core
{
    public class ArtEngineRegister
    {
        public List<string> ForceAnim = new List<string>();
        /// <summary>
        /// Fixed at ten slots; empty (null) slots are skipped by Build, so configured levels need
        /// not be contiguous.
        /// </summary>
        public List<string>[] AnimLevelCollections = new List<string>[10];

        /// <summary>
        /// Lazy, so the dispatcher is first read when Build runs, after the game environment
        /// exists.
        /// </summary>
        private readonly Lazy<ISlotEventDispatcher> _dispatchEvent;

        public ArtEngineRegister(Lazy<ISlotEventDispatcher> dispatchEvent)
        {
            _dispatchEvent = dispatchEvent;
        }

        /// <summary>
        /// Example: ForceAnim [a], level 0 [b, c], level 3 [d] builds Parallel(Parallel(a),
        /// Series(Parallel(b, c), Parallel(d))).
        /// </summary>
        public AbstractIntervalAction Build()
        {
            var forces = new List<AbstractIntervalAction>();
            for (var i = 0; i < ForceAnim.Count; i++)
            {
                forces.Add(new StartFeatureAction(ForceAnim[i], 0, _dispatchEvent.Value));
            }

            var animLevelCollections = new List<AbstractIntervalAction>();
            for (var i = 0; i < AnimLevelCollections.Length; i++)
            {
                if (AnimLevelCollections[i] != null)
                {
                    var action = new List<AbstractIntervalAction>();
                    for (var j = 0; j < AnimLevelCollections[i].Count; j++)
                    {
                        action.Add(new StartFeatureAction(AnimLevelCollections[i][j], 0, _dispatchEvent.Value));
                    }

                    animLevelCollections.Add(new ParallelInterval(action));
                }
            }

            // An empty group is replaced by a zero-length EmptyIntervalAction, so the outer
            // parallel always has two parts.
            var firstActions = forces.Count != 0 ? new ParallelInterval(forces) : (AbstractIntervalAction)new EmptyIntervalAction(0);
            var secondActions  = animLevelCollections.Count != 0 ? new SeriesAction(animLevelCollections) : (AbstractIntervalAction)new EmptyIntervalAction(0);

            return new ParallelInterval(firstActions, secondActions);
        }
    }
}
