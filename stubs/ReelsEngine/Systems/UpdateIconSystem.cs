// Stand-in written from the program's callers: ReelsEngine.Systems.UpdateIconSystem is used here but not held by this program.
// The reel engine's system that updates the icons of the reels' entities from the icon enumerator, run after the
// braking calculation; the stand-in keeps the enumerator and config it was given (the reel engine stand-in places icons
// itself).

namespace ReelsEngine.Systems
{
    public partial class UpdateIconSystem : global::Monosyne.Entities.AbstractSystem
    {
        public UpdateIconSystem() { }

        public UpdateIconSystem(global::Monosyne.Entities.Engine entitiesEngine, global::ReelsEngine.IIconEnumerator iconEnumerator, global::ReelsEngine.IReelsConfig reelConfig)
            : base(entitiesEngine)
        {
            IconEnumerator = iconEnumerator;
            ReelConfig = reelConfig;
        }

        public global::ReelsEngine.IIconEnumerator IconEnumerator { get; }

        public global::ReelsEngine.IReelsConfig ReelConfig { get; }
    }
}
