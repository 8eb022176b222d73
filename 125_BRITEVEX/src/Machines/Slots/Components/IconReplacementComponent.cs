/*
 * Hands out substitute icon ids and rewrites each spin response's view reels with them when the
 * MakeRequest state is entered. Replace registers either a global substitute for an icon or one
 * tied to a single reel. Mappings are never removed, so they apply to every later spin.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.PickBonus;
using BRITEVEX.Machines.Slots.TreasureHuntMiniGame;
using BRITEVEX.Machines.Slots.Tournament;

namespace BRITEVEX.Machines.Slots.Components
{
    public class IconReplacementComponent : SlotComponentBase
    {
        private const int AdditionalIconOffset = 10000;
        private const int ReelOffsetMultiplier = 100;

        private readonly Dictionary<int, int> _map;
    
        private readonly Dictionary<int, int> _reelsMap;

        public IconReplacementComponent()
        {
            _map = new Dictionary<int, int>();
            _reelsMap = new Dictionary<int, int>();
        }
    
        public int Replace(int original)
        {
            // Stores and returns the substitute in one expression; icon 5 becomes 10005 on every
            // reel.
            return _map[original] = AdditionalIconOffset + original;
        }

        public int Replace(int original, int reel)
        {
            // Example: icon 5 on reel 2 gives 10000 + 5 + 200 = 10205, stored under key 5 | (2 <<
            // 16) = 131077.
            var newOne = AdditionalIconOffset + original + ReelOffsetMultiplier * reel;
            var complexKey = GetComplexKey(original, reel);
            _reelsMap[complexKey] = newOne;
            return newOne;
        }

        protected override void OnStart()
        {
            StateMachine.MakeRequest.ParamedEntered += MakeRequestEntered;
        }

        protected override void OnStop()
        {
            StateMachine.MakeRequest.ParamedEntered -= MakeRequestEntered;
        }

        private void MakeRequestEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            if (_map.Count == 0 && _reelsMap.Count == 0)
            {
                return;
            }

            for (int i = 0; i < current.ViewReels.Count; i++)
            { 
                List<int> reel = current.ViewReels[i];
                for (int j = 0; j < reel.Count; j++)
                {
                    var iconIndex = reel[j];
                    int value;
                    // The global map is checked first, so a global substitute wins over a per-reel
                    // one; the reel number in the key is i, the reel's position in ViewReels.
                    if (_map.TryGetValue(iconIndex, out value)
                        || _reelsMap.TryGetValue(GetComplexKey(iconIndex, i), out value))
                    {
                        reel[j] = value;
                    }
                }
            }
        }

        private static int GetComplexKey(int index, int reel)
        {
            // Packs the index into the low 16 bits with the reel above them, so keys stay distinct
            // only for indices 0 to 65535.
            return index | (reel << 16);
        }
    }
}
