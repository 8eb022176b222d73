/*
 * Runs animation actions in named channels taken from a pool of reusable channels. AddInChannel
 * creates a channel on first use of an id and queues actions on it. The play, pause and stop
 * methods act on one channel by id or on all channels the pool has in use. When a channel
 * finishes, ChannelOnFinished returns it to the pool, after which its id is no longer found and
 * its state reads as Disposed.
 */
namespace BRITEVEX.AnimationPlayer.Implementations
{
    using System;
    using System.Linq;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using BRITEVEX.AnimationPlayer.Contracts;
    using BRITEVEX.AnimationPlayer.Types;

    public class AnimationPlayer : IAnimationPlayer, IChannelControllable, IDisposable
    {
        /// <summary>
        /// Formatted with a running counter, this gives "Temp0", "Temp1" and so on.
        /// </summary>
        private const string TemporaryChannelIdPattern = "Temp{0}";

        private readonly IAnimationPlayerLogger _animationPlayerLogger;
        private readonly IPool<IChannel> _pool;
        private readonly IChannelState _disposedChannelState;
        private readonly TemporaryChannelIdGenerator _temporaryChannelIdGenerator;

        /// <summary>
        /// The frame pulse is passed to every pooled channel, and each channel steps its actions on
        /// that pulse.
        /// </summary>
        public AnimationPlayer(IFramePulse framePulse, int initialChannelPoolSize, IAnimationPlayerLogger animationPlayerLogger)
        {
            _animationPlayerLogger = animationPlayerLogger;
            _pool = new Pool<IChannel>(initialChannelPoolSize, new ChannelPoolObjectProvider(framePulse));
            _disposedChannelState = new ChannelState(ChannelStatus.Disposed);
            _temporaryChannelIdGenerator = new TemporaryChannelIdGenerator(TemporaryChannelIdPattern);
        }

        /// <summary>
        /// Each channel's own status decides whether the call has any effect; for example,
        /// Channel.Play only starts an Idle channel.
        /// </summary>
        public void Play()
        {
            var channels = _pool.GetUsedObjects();
            foreach (var channel in channels)
            {
                channel.Play();
            }
            _animationPlayerLogger.Log(string.Format("{0} channels are getting played.", channels.Count));
        }

        public void Pause()
        {
            var channels = _pool.GetUsedObjects();
            foreach (var channel in channels)
            {
                channel.Pause();
            }
            _animationPlayerLogger.Log(string.Format("{0} channels are paused.", channels.Count));
        }

        public void Resume()
        {
            var channels = _pool.GetUsedObjects();
            foreach (var channel in channels)
            {
                channel.Resume();
            }
            _animationPlayerLogger.Log(string.Format("{0} channels are resumed.", channels.Count));
        }

        /// <summary>
        /// Stop on a playing or paused channel raises Finished, and that releases the channel to
        /// the pool. Idle channels are only unsubscribed and stay in use.
        /// </summary>
        public void Dispose()
        {
            var channels = _pool.GetUsedObjects().ToList();
            foreach (var channel in channels)
            {
                channel.Stop();
                channel.Finished -= ChannelOnFinished;
            }
            _animationPlayerLogger.Log(string.Format("{0} channels are disposed.", channels.Count));
        }

        public void PlayChannel(string channelId)
        {
            var channel = GetChannel(channelId);
            if (channel != null)
            {
                channel.Play();
                _animationPlayerLogger.LogChannel(string.Format("Channel '{0}' is started.", channelId), channelId);
                return;
            }
            _animationPlayerLogger.Log(string.Format("There is no channel with id '{0}' to play.", channelId));
        }

        /// <summary>
        /// Each call gets a fresh id, so temporary channels never share a queue.
        /// </summary>
        public void PlayInTemporaryChannel(AbstractIntervalAction action)
        {
            var channelId = _temporaryChannelIdGenerator.GetNext();
            AddInChannel(channelId, action);
            PlayChannel(channelId);
            _animationPlayerLogger.LogChannel(string.Format("Temporary channel '{0}' is started.", channelId), channelId);
        }

        /// <summary>
        /// Only channels still in use are found, so adding to an id whose channel has finished
        /// creates a new channel from the pool. An action added to a running channel runs after the
        /// actions queued before it.
        /// </summary>
        public void AddInChannel(string channelId, AbstractIntervalAction action)
        {
            var channel = GetChannel(channelId);
            if (channel == null)
            {
                channel = CreateChannel(channelId);
                _animationPlayerLogger.LogChannel(string.Format("Channel '{0}' is created.", channelId), channelId);
            }
            channel.Add(action);
        }

        public void StopChannel(string channelId)
        {
            var channel = GetChannel(channelId);
            if (channel != null)
            {
                channel.Stop();
                _animationPlayerLogger.LogChannel(string.Format("Channel '{0}' is stopped.", channelId), channelId);
            }
        }

        public void PauseChannel(string channelId)
        {
            var selectedChannel = GetChannel(channelId);
            if (selectedChannel != null)
            {
                selectedChannel.Pause();
                _animationPlayerLogger.LogChannel(string.Format("Channel '{0}' is paused.", channelId), channelId);
            }
        }

        /// <summary>
        /// The handler removes itself before calling the action, so it runs at most once. It is
        /// added after ChannelOnFinished, so the channel is already back in the pool when the
        /// action runs. Unknown ids are only logged.
        /// </summary>
        public void RegisterOnChannelFinished(string channelId, Action<string> action)
        {
            var channel = GetChannel(channelId);
            if (channel != null)
            {
                Action<IChannel> actionOnChannelFinished = null;
                actionOnChannelFinished = (finishedChannel) =>
                {
                    channel.Finished -= actionOnChannelFinished;
                    action(finishedChannel.Id);
                };
                channel.Finished += actionOnChannelFinished;
                _animationPlayerLogger.LogChannel(string.Format("Registred action on channel '{0}' finished.", channelId), channelId);
                return;
            }
            _animationPlayerLogger.Log(string.Format("There is no channel with id '{0}' for registring action.", channelId));
        }

        /// <summary>
        /// Unknown and released channels share one Disposed state object.
        /// </summary>
        public IChannelState GetChannelState(string channelId)
        {
            var channel = GetChannel(channelId);
            return channel != null ? channel.State : _disposedChannelState;
        }

        /// <summary>
        /// This is a linear search over a snapshot of the in-use channels; the first channel with a
        /// matching id is returned.
        /// </summary>
        private IChannel GetChannel(string channelId)
        {
            return _pool.GetUsedObjects().FirstOrDefault(channel => channel.Id.Equals(channelId));
        }

        private IChannel CreateChannel(string channelId)
        {
            // A reused channel keeps nothing from its last run, because Initialize sets the new id
            // and a new Idle state.
            var channel = _pool.Get();
            channel.Initialize(channelId);
            channel.Finished += ChannelOnFinished;
            return channel;
        }

        private void ChannelOnFinished(IChannel channel)
        {
            // The handler is removed before release, so a reused channel never carries two
            // subscriptions.
            channel.Finished -= ChannelOnFinished;
            _pool.Release(channel);
            _animationPlayerLogger.LogChannel(string.Format("Channel '{0}' is finished and released in pool.", channel.Id), channel.Id);
        }
    }
}
