// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.SceneFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class SceneFactory
    {
        public static T CreateAndInitialize<T>(string watermarksAnimationUtilsResourcePath) => default;
    }
}
