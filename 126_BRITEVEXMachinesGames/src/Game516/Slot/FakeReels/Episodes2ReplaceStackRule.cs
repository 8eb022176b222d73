/*
 * Stack-replacement rule that keeps the base behaviour, with false passed as the base's third
 * argument. It reads the tall-icon mapping and the tall wild index from the game configuration
 * each time the base asks for them.
 */
using BRITEVEX.Machines.Games.Game457.Slot.FakeReels;
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game516.Slot.FakeReels
{
    public class Episodes2ReplaceStackRule : RobinHoodReplaceStackRule
    {
        private ISlotComponents516Configuration _configuration;

        public Episodes2ReplaceStackRule(int[] replacingSource, Random random, ISlotComponents516Configuration configuration)
            : base(replacingSource, random, false)
        {
            _configuration = configuration;
        }

        protected override Dictionary<int, int> GetTallIconsMapping()
        {
            return _configuration.TallIconsMapping;
        }

        protected override int GetTallWildIconIndex()
        {
            return _configuration.TallWildIconIndex;
        }
    }
}
