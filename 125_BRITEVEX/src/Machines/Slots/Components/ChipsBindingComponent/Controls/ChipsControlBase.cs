/*
 * Holds the shared logic for a control that shows one item of chips data on a scene node.
 * Construction starts a push subscription, and GetStateData reduces each push to the tracked item.
 * That item is stored, as is the start data loaded by GetInitAnimation. Stored data shifts a
 * Current and Previous pair and raises DataUpdated. Subclasses turn that pair into an init action
 * and an update action, and since the node is fetched only in GetInitAnimation, update actions
 * stay empty until that has run.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Configs;

namespace BRITEVEX.Machines.Slots.Components.ChipsBindingComponent.Controls
{
    public abstract class ChipsControlBase<TNode, TMessageData, TStateData>
    : IChipsControl, IDisposable
        where TNode : AbstractNode
        where TMessageData : class, new()
        where TStateData : class
    {
        /// <summary>
        /// The topic is built from GroupId; for example, a GroupId of "g1" gives
        /// "chips.collecting.update.g1".
        /// </summary>
        private const string MessagePattern = "chips.collecting.update.{0}";

        protected TNode Node;
        private IDisposable _subscription;
        protected TStateData Current;
        protected TStateData Previous;

        private readonly Func<TNode> _nodeFunc;
        protected readonly ChipsControlSettings ChipsSettings;
        /// <summary>
        /// Set by each stored update and cleared when an update animation is built, so one data
        /// change yields at most one non-empty update animation.
        /// </summary>
        private bool _dataUpdated;
        /// <summary>
        /// Volatile because the async subscribe reads it after completing, apart from the Dispose
        /// call that sets it.
        /// </summary>
        private volatile bool _disposed;
        private readonly IChipsService _chipsService;

        /// <summary>
        /// Starts with a no-op handler, so raising the event needs no null check.
        /// </summary>
        public event Action<IChipsControl> DataUpdated = a => { };

        protected abstract TStateData GetStateData(TMessageData data);

        protected abstract AbstractIntervalAction GetUpdateAnimationInternal(int duration);

        protected abstract AbstractIntervalAction GetInitAnimationInternal();

        protected ChipsControlBase(
            Func<TNode> nodeFunc,
            ChipsControlSettings chipsSettings,
            IChipsService chipsService)
        {
            _nodeFunc = nodeFunc;
            ChipsSettings = chipsSettings;
            _chipsService = chipsService;

            // Runs without awaiting from the constructor, so pushes may arrive before or after the
            // start data loads. If the control is disposed before the subscription completes, the
            // subscription is disposed as soon as it arrives.
            Subscribe(chipsSettings.GroupId, chipsService);
        }

        public AbstractIntervalAction GetUpdateAnimation(int duration)
        {
            if (!UpdateAnimationAvailable)
            {
                // A zero-length action lets callers play the result without null checks when there
                // is nothing to animate.
                return new EmptyIntervalAction(0);
            }

            _dataUpdated = false;

            return GetUpdateAnimationInternal(duration);
        }

        public async Task<AbstractIntervalAction> GetInitAnimation()
        {
            // The node is looked up again on every call, so a node replaced in the scene is picked
            // up on the next init.
            Node = _nodeFunc();

            if (!NodeAvailable)
            {
                return new EmptyIntervalAction(0);
            }

            // The start data is stored, raising DataUpdated, before the init action is built, so
            // the action sees the loaded value.
            await InitData(ChipsSettings, _chipsService);

            return GetInitAnimationInternal();
        }

        public void Dispose()
        {
            _disposed = true;
            _subscription?.Dispose();
        }

        private bool UpdateAnimationAvailable
        {
            get { return NodeAvailable && _dataUpdated; }
        }

        private bool NodeAvailable
        {
            get { return Node != null && !Node.IsDisposed; }
        }

        private async Task Subscribe(string topic, IChipsService chipsService)
        {
            IDisposable subscription;
            try
            {
                subscription = await chipsService.Subscribe<TMessageData>(
                    string.Format(MessagePattern, topic),
                    OnDataUpdated);
            }
            catch (Exception ex)
            {
                // A failed subscribe is only logged, and the control then shows just its start
                // data.
                Trace.TraceError(ex.ToString());
                return;
            }
            _subscription = subscription;
            if (_disposed)
            {
                subscription?.Dispose();
            }
        }

        private async Task InitData(ChipsControlSettings chipsSettings, IChipsService chipsService)
        {
            // Requests only the configured StateKey for the configured MachineId.
            var data = await chipsService.GetData<TStateData>(new[] { chipsSettings.StateKey }, chipsSettings.MachineId);
            UpdateData(data);
        }

        private Task OnDataUpdated(TMessageData data)
        {
            var stateData = GetStateData(data);
            // Pushes that lack the tracked item are dropped and leave the stored pair untouched.
            if (stateData != null)
            {
                UpdateData(stateData);
            }
            return Task.CompletedTask;
        }

        private void UpdateData(TStateData data)
        {
            _dataUpdated = true;
            // On the first store Previous equals the new data, so the first update animates from a
            // value to itself. For example, amounts 100 then 150 give the pairs (100, 100) and
            // then (100, 150).
            Previous = Current ?? data;
            Current = data;
            // Raised synchronously in the caller's context, whether that is the start-data load or
            // a push callback.
            DataUpdated(this);
        }
    }
}
