// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Actions.PlayIconAnimationAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Actions
{
    public partial class PlayIconAnimationAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        /// <summary>
        /// An interval action whose constructors all have empty bodies, so the engine, icon info,
        /// win, location and animation name passed in are not kept. Callers that pass dynamic
        /// values into the last two overloads have their calls bound at run time, so a mismatched
        /// argument type fails only when the call runs.
        /// </summary>
        public PlayIconAnimationAction() { }
        public PlayIconAnimationAction(global::ReelsEngine.ReelEngine engine, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo animationInfo) { }
        public PlayIconAnimationAction(global::ReelsEngine.ReelEngine reelEngine, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo iconInfo, dynamic win) { }
        public PlayIconAnimationAction(dynamic arg0, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.IconLocation arg1, dynamic arg2, string animationName) { }
    }
}
