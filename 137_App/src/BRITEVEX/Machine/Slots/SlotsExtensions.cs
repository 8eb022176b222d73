// Written from the program's callers: BRITEVEX.Machine.Slots.SlotsExtensions, the null checks a machine's icon model makes on the
// sound nodes its scene may lack (a null node is missing).

namespace BRITEVEX.Machine.Slots
{
    public static class SlotsExtensions
    {
        public static bool IsNull(this global::Monosyne.Scene.V3.ContainerNode self) => self == null;

        public static bool IsNull(this global::Monosyne.Scene.V3.SoundPlayerNode self) => self == null;
    }
}
