/*
 * Plays a queue of interval actions one after another, stepping the current action on each frame
 * pulse. Status goes from Idle to Playing, between Playing and Paused, and to Disposed when the
 * queue runs out or Stop is called. Reaching Disposed unsubscribes from the pulse and raises
 * Finished.
 */
namespace BRITEVEX.AnimationPlayer.Implementations
{
    using System;
    using System.Collections.Generic;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using BRITEVEX.AnimationPlayer.Contracts;
    using BRITEVEX.AnimationPlayer.Types;

    public class Channel : IChannel
    {
        private readonly IFramePulse _framePulse;
        private readonly Queue<AbstractIntervalAction> _animations;
        private ChannelState _state;
        private AbstractAction _currentAnimation;

        /// <summary>
        /// The empty default handler lets Finished be raised without a null check.
        /// </summary>
        public event Action<IChannel> Finished = a => { };

        public Channel(IFramePulse framePulse)
        {
            _framePulse = framePulse;
            _state = new ChannelState(ChannelStatus.Idle);
            _animations = new Queue<AbstractIntervalAction>();
        }

        public string Id { get; private set; }

        /// <summary>
        /// Only the id and the state are reset. A state object read before this call stays at
        /// Disposed, because a new object replaces it.
        /// </summary>
        public void Initialize(string channelId)
        {
            Id = channelId;
            _state = new ChannelState(ChannelStatus.Idle);
        }

        public void Add(AbstractIntervalAction animation)
        {
            _animations.Enqueue(animation);
        }

        public void Play()
        {
            if (_state.Status == ChannelStatus.Idle)
            {
                PlayAnimation();
                // A channel that finished at once is left unsubscribed and Disposed.
                if (_state.Status != ChannelStatus.Disposed)
                {
                    _framePulse.FramePulsate += OnUpdate;
                    _state.SetStatus(ChannelStatus.Playing);
                }
            }
        }

        public void Pause()
        {
            if (_state.Status == ChannelStatus.Playing)
            {
                _framePulse.FramePulsate -= OnUpdate;
                _state.SetStatus(ChannelStatus.Paused);
            }
        }

        public void Resume()
        {
            if (_state.Status == ChannelStatus.Paused)
            {
                _framePulse.FramePulsate += OnUpdate;
                _state.SetStatus(ChannelStatus.Playing);
            }
        }

        /// <summary>
        /// The current action is ended, and each queued action that never ran is begun and then
        /// ended at once, in queue order. The queue is then cleared and Finished is raised.
        /// </summary>
        public void Stop()
        {
            if (_state.Status == ChannelStatus.Playing || _state.Status == ChannelStatus.Paused)
            {
                _currentAnimation.End();
                foreach (var animation in _animations)
                {
                    var abstractAction = (AbstractAction)animation;
                    abstractAction.Begin();
                    abstractAction.End();
                }
                _animations.Clear();
                StopAnimations();
            }
        }

        public IChannelState State { get { return _state; } }

        private void PlayAnimation()
        {
            if (_animations.Count > 0)
            {
                _currentAnimation = _animations.Dequeue();
                _currentAnimation.Begin();
            }
            else
            {
                StopAnimations();
            }
        }

        /// <summary>
        /// IsDone is checked first, so Step is not called on an action that is already done. When
        /// Step returns true, the next action is begun in the same frame but not stepped until the
        /// next pulse.
        /// </summary>
        private void OnUpdate(float frameTime)
        {
            if (_state.Status == ChannelStatus.Playing)
            {
                if (_currentAnimation.IsDone || _currentAnimation.Step(frameTime))
                {
                    ActionOnDone();
                }
            }
        }

        private void ActionOnDone()
        {
            PlayAnimation();
        }

        /// <summary>
        /// The state object is changed in place, so any holder of State sees Disposed before
        /// Finished runs.
        /// </summary>
        private void StopAnimations()
        {
            _framePulse.FramePulsate -= OnUpdate;
            _currentAnimation = null;
            _state.SetStatus(ChannelStatus.Disposed);
            Finished(this);
        }
    }
}
