// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer
{
    public static partial class AnimationPlayerExtensions
    {
        public static dynamic AddActionIf(this global::BRITEVEX.Machines.Slots.Games.Common.Actions.Builders.IActionBuilder self, bool withDelayAfterShow, dynamic arg1) => default;
    }
}
