/*
 * Hands all its dependencies to the base reel engine unchanged and alters only which internal
 * config it creates.
 */
using Monosyne;
using ReelsEngine;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game361.Slot
{
    class RainforestKingReelEngine : ReelEngine
    {
        public RainforestKingReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject, IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator) : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator)
        {
        }

        /// <summary>
        /// Creates the game's own config, adding the extra line and the snapped slot height, from
        /// each config it is given.
        /// </summary>
        protected override InternalReelsConfig CreateInternalConfig(IReelsConfig config)
        {
            return new RainforestKingInternalReelsConfig(config);
        }
    }
}
