// The icon reel engine (BRITEVEX.Machines.Slots.Components.IconReel.IconReelEngine), written from its caller (machine 480's
// independent-reel layouts): a reel engine of its own for an engine whose reels spin one icon each; the stand-in engine
// spins it as any reel engine.
using Monosyne;
using ReelsEngine;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.IconReel
{
    public class IconReelEngine : ReelEngine
    {
        public IconReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject, IIconModel iconModel,
            IReelsConfig reelConfig, IIconEnumerator iconEnumerator)
            : base(game, iconRenderObject, animIconRenderObject, iconModel, reelConfig, iconEnumerator)
        {
        }
    }
}
