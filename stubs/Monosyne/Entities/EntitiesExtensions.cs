// Stand-in written from the program's callers: Monosyne.Entities.EntitiesExtensions is used here but not held by this program.

namespace Monosyne.Entities
{
    public static partial class EntitiesExtensions
    {
        public static dynamic FindStateDuration(this global::Monosyne.Scene.V3.ControlNode self, string pointFlyDuration) => default;
    }
}
