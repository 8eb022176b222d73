/*
 * Watermark animation resource provider, registered under its Type string, that supplies nothing:
 * it returns no node, reports no resources and ignores update calls.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks
{
    public class SilverLionAnimationResourceProviderStubComponent : IIconWatermarksAnimationResourceProvider
    {
        public string Type => "silverLion_watermarksAnimationResourceProvider";
        /// <summary>
        /// Returns null for every key, engine, reel, line and icon, so callers never get a
        /// watermark node from it.
        /// </summary>
        public AbstractNode GetWatermarkNode(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId)
        {
            return null;
        }

        public bool HasResources(string watermarkKey)
        {
            return false;
        }

        public void UpdateWatermarks(string watermarkKey)
        {
        }
    }
}
