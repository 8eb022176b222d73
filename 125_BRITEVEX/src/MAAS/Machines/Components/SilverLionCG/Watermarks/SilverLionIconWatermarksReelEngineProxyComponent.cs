/*
 * Exposes a multi-engine slot's reel configuration, reel engines and engine switching through the
 * watermark reel engine proxy interface. Counts, configs and slot parameters come from the config
 * component, and engines come from the reel engine component. Active game fields come from the
 * engine switcher, given the engine count. Frame and holder names are built from the engine index.
 */
using System.Collections.Generic;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks
{
    public class SilverLionIconWatermarksReelEngineProxyComponent : SlotComponentBase, IIconWatermarksReelEngineProxy
    {
        /// <summary>
        /// Composite format string in which {0} becomes the engine index. It must be set before
        /// GetIconsHolderName is called, since string.Format throws ArgumentNullException for a
        /// null format.
        /// </summary>
        public string watermarksHolderTemplate;
        private readonly MultiEngineReelConfigComponent _reelConfigComponent;
        private readonly DefaultMultiEngineReelEngineComponent _multiEngineReelEngineComponent;
        private readonly IMultiEngineSwitcher _multiEngineSwitcher;

        public SilverLionIconWatermarksReelEngineProxyComponent(MultiEngineReelConfigComponent reelConfigComponent,
            DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent,
            IMultiEngineSwitcher multiEngineSwitcher)
        {
            _reelConfigComponent = reelConfigComponent;
            _multiEngineReelEngineComponent = multiEngineReelEngineComponent;
            _multiEngineSwitcher = multiEngineSwitcher;
        }

        public int ReelEngineCount
        {
            get => _reelConfigComponent.EnginesCount;
        }

        public IReadOnlyList<IReelsConfig> AllReelEngineConfigs
        {
            get => _reelConfigComponent.ReelConfigs;
        }

        public IReadOnlyList<ReelEngine> AllReelEngines
        {
            get => _multiEngineReelEngineComponent.ReelEngines;
        }

        public SlotParams GetSlotParams(int reelEngineIndex)
        {
            return _reelConfigComponent.GetSlotParams(reelEngineIndex);
        }

        /// <summary>
        /// Passes ReelEngineCount so the switcher reports over all configured engines.
        /// </summary>
        public int[] GetWasActiveGameFields(SpinResponseEx response)
        {
            return _multiEngineSwitcher.GetWasActiveGameFields(ReelEngineCount, response);
        }

        public string GetStartIconFrameId(int reelEngineIndex)
        {
            // Engine 2 gives "slot_start_2".
            return $"slot_start_{reelEngineIndex}";
        }

        public string GetIconsHolderName(int reelEngineIndex)
        {
            return string.Format(watermarksHolderTemplate, reelEngineIndex);
        }
    }
}
