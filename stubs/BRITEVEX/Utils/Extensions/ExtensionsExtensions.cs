// Stand-in written from the program's callers: BRITEVEX.Utils.Extensions.ExtensionsExtensions is used here but not held by this program.

namespace BRITEVEX.Utils.Extensions
{
    public static partial class ExtensionsExtensions
    {
        public static void OnInitialize(this global::BRITEVEX.Machines.Slots.Components.Actions.Animations.BonusAnimationComponent self) { }
    }
}
