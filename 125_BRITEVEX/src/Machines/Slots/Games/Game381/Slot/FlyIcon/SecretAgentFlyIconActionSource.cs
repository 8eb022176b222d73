/*
 * Fly-icon actions whose icon-change step redraws the flown icon's reel cell with draw id 15, at
 * the reel and line taken from the icon info.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.FlyIcon
{
    public class SecretAgentFlyIconActionSource : FlyIconActionSource
    {
        protected override AbstractIntervalAction GetChangeIconAction(ReelLinePositionIconInfo flyIconInfo)
        {
            return new ChangeReelIconDrawIdAction(ReelEngine, 15, flyIconInfo.ReelIndex, flyIconInfo.LineIndex);
        }
    }
}
