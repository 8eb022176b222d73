/*
 * Gives a single-engine slot the same per-engine interface as the multi-engine proxy, reporting
 * one engine whatever index is asked for. The config list, engine list and active field array are
 * built once in OnInitialize, so they are null before it runs. Afterwards GetWasActiveGameFields
 * ignores the response and returns the same one-element array, holding 0, on every call.
 */
using System.Collections.Generic;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common
{
    public class SingleEngineIconWatermarksReelEngineProxyComponent : SlotComponentBase, IIconWatermarksReelEngineProxy
    {
        private const string StartIconFrameId = "slot_start";
        private const string IconsHolderName = "icons_holder";

        private IReadOnlyList<IReelsConfig> _allReelEngineConfigs;
        private IReadOnlyList<ReelEngine> _allReelEngines;
        private int[] _wasActiveGameField;

        public int ReelEngineCount
        {
            get { return 1; }
        }

        public IReadOnlyList<IReelsConfig> AllReelEngineConfigs
        {
            get { return _allReelEngineConfigs; }
        }

        public IReadOnlyList<ReelEngine> AllReelEngines
        {
            get { return _allReelEngines; }
        }

        public SlotParams GetSlotParams(int reelEngineIndex)
        {
            return Params;
        }

        public int[] GetWasActiveGameFields(SpinResponseEx response)
        {
            return _wasActiveGameField;
        }

        /// <summary>
        /// Names carry no index suffix and the argument is ignored: "slot_start" and "icons_holder"
        /// are returned for any index.
        /// </summary>
        public string GetStartIconFrameId(int reelEngineIndex)
        {
            return StartIconFrameId;
        }

        public string GetIconsHolderName(int reelEngineIndex)
        {
            return IconsHolderName;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _allReelEngineConfigs = new[] { GameEnvironment.ReelEngine.InternalConfig };
            _allReelEngines = new[] { GameEnvironment.ReelEngine };
            _wasActiveGameField = new int[1];
        }
    }
}
