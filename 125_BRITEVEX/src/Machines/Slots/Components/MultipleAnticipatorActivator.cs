/*
 * Drives per-reel anticipation animations through each reel's state machine and lets several
 * animations overlap on one reel. The constructor finds one ControlNode per column, named reel_0,
 * reel_1 and so on. Start records the animation number in that reel's list and sends its
 * start-state event. Stop removes the number and switches the reel back to the most recently
 * started animation still active, or to the stop state when none remain.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public class MultipleAnticipatorActivator : IReelAnimationActivator
    {
        private readonly AnimationNameConvention _nameConvention;
        private readonly List<ControlNode> _anticipators;
        /// <summary>
        /// One list per column holding the animation numbers currently started, in start order;
        /// duplicates are kept.
        /// </summary>
        private readonly List<List<int>> _activeList;

        public MultipleAnticipatorActivator(
            AbstractNode anticipatorContainer,
            int columns,
            AnimationNameConvention nameConvention)
        {
            if (anticipatorContainer == null)
            {
                // Leaves every field null, which turns Start and Stop into no-ops and makes
                // AnimationDuration return 0.
                return;
            }

            _activeList = new List<List<int>>();
            _nameConvention = nameConvention;
            _anticipators = new List<ControlNode>(columns);
            for (var i = 0; i < columns; i++)
            {
                _activeList.Add(new List<int>());
                _anticipators.Add(anticipatorContainer.BfSearch<ControlNode>("reel_" + i));
            }
        }

        public ReelEngine Engine { get; set; }

        public void Start(IReelActivatorParameters parameters)
        {
            if (_anticipators == null || _anticipators[parameters.ReelNumber] == null)
            {
                return;
            }

            _activeList[parameters.ReelNumber].Add(parameters.AnimationNumber);
            _anticipators[parameters.ReelNumber].StateMachine.SendEvent(
                new ParamEvent<string>(_nameConvention.GetStartStateName(parameters.AnimationNumber)));
        }

        public void Stop(IReelActivatorParameters parameters)
        {
            if (_anticipators == null || _anticipators[parameters.ReelNumber] == null)
            {
                return;
            }

            var toRemove = _activeList[parameters.ReelNumber];
            // Removes only the first matching entry. Example: start 1 and then 3 on reel 2;
            // stopping 3 sends the start state of 1, and stopping 1 then sends the stop state.
            toRemove.Remove(parameters.AnimationNumber);
            _anticipators[parameters.ReelNumber].StateMachine.SendEvent(
                toRemove.Count > 0 ? 
                    new ParamEvent<string>(_nameConvention.GetStartStateName(toRemove.Last())) : 
                    new ParamEvent<string>(_nameConvention.GetStopStateName()));
        }

        public float AnimationDuration(IReelActivatorParameters parameters)
        {
            // The duration is that of the action stored under the start-state name, read as an
            // interval action. It is 0 when the reel node or that action is missing.
            return _anticipators != null &&
                   parameters.ReelNumber < _anticipators.Count && 
                   _anticipators[parameters.ReelNumber] != null &&
                   _anticipators[parameters.ReelNumber].Actions.TryGetValue(
                       _nameConvention.GetStartStateName(parameters.AnimationNumber),
                       out var action)
                ? ((AbstractIntervalAction)action).DurationInMilliseconds
                : 0;
        }
    }
}
