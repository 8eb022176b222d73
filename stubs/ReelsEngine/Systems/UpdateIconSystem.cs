// Stand-in for the reel engine's icon update system (ReelsEngine.Systems.UpdateIconSystem): a system over the reel
// engine's entities that keeps each symbol's icon as the icon enumerator gives it, on the reels config; a slot component
// registers it to run after the braking calculation.
using Monosyne.Entities;

namespace ReelsEngine.Systems
{
    public class UpdateIconSystem : AbstractSystem
    {
        public UpdateIconSystem(Monosyne.Entities.Engine entitiesEngine, IIconEnumerator iconEnumerator, IReelsConfig reelConfig) : base(entitiesEngine)
        {
            IconEnumerator = iconEnumerator;
            ReelConfig = reelConfig;
        }

        public IIconEnumerator IconEnumerator { get; }

        public IReelsConfig ReelConfig { get; }
    }
}
