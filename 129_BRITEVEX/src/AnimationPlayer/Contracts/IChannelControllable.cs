/*
 * Controls channels by string id: play, stop, pause, add actions, read state, or register a
 * callback taking the channel id; PlayInTemporaryChannel takes no id.
 */
using System;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationPlayer.Contracts
{
	public interface IChannelControllable
	{
		void PlayChannel(string channelId);

		void PlayInTemporaryChannel(AbstractIntervalAction action);

		void AddInChannel(string channelId, AbstractIntervalAction action);

		void StopChannel(string channelId);

		void PauseChannel(string channelId);

		void RegisterOnChannelFinished(string channelId, Action<string> action);

		IChannelState GetChannelState(string channelId);
	}
}
