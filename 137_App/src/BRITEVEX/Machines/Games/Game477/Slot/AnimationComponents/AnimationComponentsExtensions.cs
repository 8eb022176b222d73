// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game477.Slot.AnimationComponents.AnimationComponentsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game477.Slot.AnimationComponents
{
    public static partial class AnimationComponentsExtensions
    {
        public static void InsertInsteadOf(this global::BRITEVEX.Machines.Slots.Info.FeatureManager.MultiDefaultSlotWithFeatureManagerComponents self, global::System.Type arg0, global::System.Type arg1) { }
    }
}
