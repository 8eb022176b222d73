/*
 * Plain data holder for one game step, grouping round and spin counters, item, attack and upgrade
 * arrays, a cease-fire flag, an id and a team map.
 */
using System.Collections.Generic;

namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data
{
    public class RubyVsPearlStepDto
    {
        public int roundId;
        public int level;
        public int spinsAmount;
        public int extraSpins;

        public ItemDto[] reels;
        public AttackInfo[] attacks;
        public UpgradeInfo[] upgrades;

        public bool ceaseFire;

        public string uid;
        public Dictionary<string, string> team;
    }
}
