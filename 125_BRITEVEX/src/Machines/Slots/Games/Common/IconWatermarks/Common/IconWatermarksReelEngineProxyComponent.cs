/*
 * Adapts a multi-engine slot to the per-engine interface the icon watermark code uses. Engine
 * count, configs and slot parameters come from the reel config component, reel engines come from
 * the reel engine component, and active game fields come from the switcher. Every member reads the
 * injected components on each call, so the proxy keeps no state of its own and reflects whatever
 * they hold at that moment.
 */
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common
{
    public class IconWatermarksReelEngineProxyComponent : SlotComponentBase, IIconWatermarksReelEngineProxy
    {
        private readonly MultiEngineReelConfigComponent _reelConfigComponent;
        private readonly MultiEngineReelEngineComponent _multiEngineReelEngineComponent;
        private readonly IMultiEngineSwitcher _multiEngineSwitcher;

        public IconWatermarksReelEngineProxyComponent(MultiEngineReelConfigComponent reelConfigComponent, MultiEngineReelEngineComponent multiEngineReelEngineComponent, IMultiEngineSwitcher multiEngineSwitcher)
        {
            _reelConfigComponent = reelConfigComponent;
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
            _multiEngineSwitcher = multiEngineSwitcher;
        }

        public int ReelEngineCount
        {
            get { return _reelConfigComponent.EnginesCount; }
        }

        public System.Collections.Generic.IReadOnlyList<IReelsConfig> AllReelEngineConfigs
        {
            get { return _reelConfigComponent.ReelConfigs; }
        }

        public System.Collections.Generic.IReadOnlyList<ReelEngine> AllReelEngines
        {
            get { return _multiEngineReelEngineComponent.ReelEngines; }
        }

        public SlotParams GetSlotParams(int reelEngineIndex)
        {
            return _reelConfigComponent.GetSlotParams(reelEngineIndex);
        }

        public int[] GetWasActiveGameFields(SpinResponseEx response)
        {
            return _multiEngineSwitcher.GetWasActiveGameFields(ReelEngineCount, response);
        }

        /// <summary>
        /// Scene ids carry the engine index as a suffix: index 2 gives "slot_start_2" and
        /// "icons_holder_2". The single-engine proxy returns the same names with no suffix.
        /// </summary>
        public string GetStartIconFrameId(int reelEngineIndex)
        {
            return string.Format("slot_start_{0}", reelEngineIndex);
        }

        public string GetIconsHolderName(int reelEngineIndex)
        {
            return string.Format("icons_holder_{0}", reelEngineIndex);
        }
    }
}
