/*
 * Medusa reel action source whose highlight step yields no builders, so no highlight actions are
 * produced at reel stops through this override.
 */
using BRITEVEX.Machines.Games.Game374.Slot;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.PositionOnReels;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game495.Slot
{
    public class Medusa2ReelsActionSourceComponent : MedusaReelsActionSourceComponent
    {
        protected override IIntervalActionBuilder[] HighlightFunc(EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo previousReelStopAnimationInfo, ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo)
        {
            // An empty array is returned rather than null, so callers can iterate the result
            // without a null check.
            var builders = new List<IIntervalActionBuilder>();
            return builders.ToArray();
        }
    }
}
