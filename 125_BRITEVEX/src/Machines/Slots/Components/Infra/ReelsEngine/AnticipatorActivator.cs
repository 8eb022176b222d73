/*
 * Shows and hides anticipator animations per reel. Each reel's control is either passed in as a
 * list or found under the container as "reel_0", "reel_1" and so on; the container starts hidden,
 * and its render targets start inactive and hidden. Start sends the start state to the reel's
 * control, makes the container visible through a counted switch and shows the shared render icon
 * on its first use. Stop sends "default", lowers the icon count and hides the container when the
 * last open Start is stopped, so the counts return to 0 only when every Start has a matching Stop.
 */
using Monosyne.Components;
using System.Collections.Generic;
using Monosyne.Events;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine
{
    public class AnticipatorActivator : IReelAnimationActivator
    {
        private readonly AbstractNode _anticipatorContainer;
        private readonly AnimationNameConvention _nameConvention;
        private readonly List<ControlNode> _anticipators;
        private readonly RenderTargetNode[] _renderTargets;
        /// <summary>
        /// Starts not yet matched by a Stop, counted across all reels; the container is visible
        /// while this is above 0.
        /// </summary>
        private int _switchCounter;
        /// <summary>
        /// Per animation number, the Starts not yet matched by a Stop; GetRenderIcon creates each
        /// entry at 0.
        /// </summary>
        private readonly Dictionary<int, int> _counters = new Dictionary<int, int>();
        private readonly Dictionary<int, ControlNode> _renderIconsCache = new Dictionary<int, ControlNode>();

        public AnticipatorActivator(AbstractNode anticipatorContainer, List<ControlNode> anticipators, AnimationNameConvention nameConvention)
        {
            if (anticipatorContainer == null || anticipators == null)
            {
                return;
            }

            _anticipatorContainer = anticipatorContainer;
            _anticipatorContainer.Visible = false;

            _nameConvention = nameConvention;
            // The caller's list reference is kept; a null entry makes Start and Stop return early
            // for that reel.
            _anticipators = anticipators;

            _renderTargets = PrepareRenderTargets();
        }

        public AnticipatorActivator(AbstractNode anticipatorContainer, int columns, AnimationNameConvention nameConvention)
        {
            if (anticipatorContainer == null)
            {
                return;
            }

            _anticipatorContainer = anticipatorContainer;
            _anticipatorContainer.Visible = false;

            _nameConvention = nameConvention;

            _anticipators = new List<ControlNode>(columns);
            for (var i = 0; i < columns; i++)
            {
                _anticipators.Add(anticipatorContainer.BfSearch<ControlNode>("reel_" + i));
            }
            _renderTargets = PrepareRenderTargets();
        }

        public ReelEngine Engine { get; set; }

        public void Start(IReelActivatorParameters parameters)
        {
            if (IsInvalid(parameters))
            {
                return;
            }

            _anticipators[parameters.ReelNumber].StateMachine.SendEvent(
                new ParamEvent<string>(_nameConvention.GetStartStateName(parameters.AnimationNumber)));

            SwitchContainer(true);

            var icon = GetRenderIcon(parameters.AnimationNumber);
            if (icon != null)
            {
                // The icon gets "show" only on the step from 0 to 1, so several reels playing the
                // same animation share one show.
                if (_counters[parameters.AnimationNumber] == 0)
                {
                    icon.StateMachine.SendEvent(new ParamEvent<string>("show"));
                }
                _counters[parameters.AnimationNumber]++;
            }
        }

        public void Stop(IReelActivatorParameters parameters)
        {
            if (IsInvalid(parameters))
            {
                return;
            }

            _anticipators[parameters.ReelNumber].StateMachine.SendEvent(
                new ParamEvent<string>(_nameConvention.GetStopStateName()));

            ControlNode icon;
            // Only an icon that GetRenderIcon has already cached is counted down.
            if (_renderIconsCache.TryGetValue(parameters.AnimationNumber, out icon) && icon != null)
            {
                _counters[parameters.AnimationNumber]--;
                var counter = _counters[parameters.AnimationNumber];
                if (counter == 0)
                {
                    icon.StateMachine.SendEvent(new ParamEvent<string>("default"));
                }
                else if (counter < 0)
                {
                    // More Stops than Starts would push the count below 0, so it is set back to 0
                    // with no event.
                    _counters[parameters.AnimationNumber] = 0;
                }
            }

            SwitchContainer(false);
        }

        private bool IsInvalid(IReelActivatorParameters parameters)
        {
            // Also rejects a node without a state machine, since Start and Stop send events to it.
            return _anticipators == null
                   || _anticipators[parameters.ReelNumber] == null
                   || _anticipators[parameters.ReelNumber].StateMachine == null;
        }

        public float AnimationDuration(IReelActivatorParameters parameters)
        {
            AbstractAction action;
            // Returns 0 when the reel has no node or the node has no action named by the start
            // state; otherwise it returns that action's duration in milliseconds.
            if (_anticipators != null && parameters.ReelNumber < _anticipators.Count &&
                _anticipators[parameters.ReelNumber] != null &&
                _anticipators[parameters.ReelNumber].Actions.TryGetValue(
                    _nameConvention.GetStartStateName(parameters.AnimationNumber), out action))
            {
                return ((AbstractIntervalAction)action).DurationInMilliseconds;
            }
            return 0;
        }

        private ControlNode GetRenderIcon(int iconNumber)
        {
            ControlNode iconNode;
            if (_renderIconsCache.TryGetValue(iconNumber, out iconNode))
            {
                return iconNode;
            }
            var renderIconName = _nameConvention.GetRenderIconName(iconNumber);
            iconNode = _anticipatorContainer.BfSearch<ControlNode>(renderIconName);
            // Null results are cached too, so a missing icon is searched only once.
            _renderIconsCache[iconNumber] = iconNode;
            _counters[iconNumber] = 0;
            return iconNode;
        }

        /// <summary>
        /// Example: Starts on two reels take the counter from 0 to 1, which shows the container and
        /// activates the render targets, then from 1 to 2 with no change. Stops take it from 2 to 1
        /// with no change, then from 1 to 0, which hides everything. A Stop at 0 keeps the counter
        /// at 0 and applies the hidden state again.
        /// </summary>
        private void SwitchContainer(bool enabled)
        {
            bool skip;
            if (enabled)
            {
                skip = _switchCounter != 0;
                _switchCounter++;
            }
            else
            {
                if (_switchCounter > 0)
                {
                    _switchCounter--;
                }
                skip = _switchCounter != 0;
            }
            if (skip)
            {
                return;
            }

            _anticipatorContainer.Visible = enabled;
            // Only Active is switched here, so the render targets' Visible stays as
            // PrepareRenderTargets set it.
            foreach (var render in _renderTargets)
            {
                render.Active = enabled;
            }
        }

        private RenderTargetNode[] PrepareRenderTargets()
        {
            var renderTargets = _anticipatorContainer.FindByType<RenderTargetNode>().ToArray();
            foreach (var render in renderTargets)
            {
                render.Active = false;
                render.Visible = false;
            }
            return renderTargets;
        }
    }
}
