/*
 * A channel of interval actions with an id, a state and play controls; Initialize takes the id,
 * and Finished passes the channel itself.
 */
using System;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationPlayer.Contracts
{
	public interface IChannel
	{
		string Id { get; }

		event Action<IChannel> Finished;

		void Initialize(string channelId);

		void Add(AbstractIntervalAction animation);

		void Play();

		void Pause();

		void Resume();

		void Stop();

		IChannelState State { get; }
	}
}
