/*
 * Wraps a channel's ChannelStatus behind one read-only property.
 */
using BRITEVEX.AnimationPlayer.Types;

namespace BRITEVEX.AnimationPlayer.Contracts
{
	public interface IChannelState
	{
		ChannelStatus Status { get; }
	}
}
