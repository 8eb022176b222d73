// Stand-in written from the program's callers: BRITEVEX.Machine.Slots.SlotsExtensions is used here but not held by this program.

namespace BRITEVEX.Machine.Slots
{
    public static partial class SlotsExtensions
    {
        public static bool IsNull(this global::Monosyne.Scene.V3.ContainerNode self) => default;
        public static bool IsNull(this global::Monosyne.Scene.V3.SoundPlayerNode self) => default;
    }
}
