/*
 * Exposes the reel-position DTO and the channel-controllable animation player to code that builds
 * feature actions.
 */
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public interface IActionFeatureContext
    {
        PositionOnReelsDto PositionOnReelsDto { get; }
        IChannelControllable AnimationPlayer { get; }
    }
}
