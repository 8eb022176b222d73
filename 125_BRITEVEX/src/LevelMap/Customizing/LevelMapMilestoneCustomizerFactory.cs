using System.Collections.Generic;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Customizing.Customizer;

namespace BRITEVEX.LevelMap.Customizing
{
    /// <summary>
    /// One shared, stateless customizer per reward type, built once at construction.
    /// </summary>
    public class LevelMapMilestoneCustomizerFactory : ILevelMapMilestoneCustomizerFactory
    {
        private readonly Dictionary<string, ILevelMapMilestoneCustomizer> _classMap;

        public LevelMapMilestoneCustomizerFactory()
        {
            // Capacity is taken from the reward type list. The map holds only the types listed
            // here.
            _classMap = new Dictionary<string, ILevelMapMilestoneCustomizer>(LevelMapRewardType.RewardTypesList.Count)
            {
                {LevelMapRewardType.OPEN_MACHINES, new LevelMapOpenMachinesCustomizer()},
                {LevelMapRewardType.BALLINKO, new LevelMapBallinkoCustomizer()},
                {LevelMapRewardType.COINS, new LevelMapCoinsCustomizer()},
                {LevelMapRewardType.OPEN_PIGGY, new LevelMapOpenPiggyCustomizer()},
                {LevelMapRewardType.FREE_PIGGY, new LevelMapFreePiggyCustomizer()},
                {LevelMapRewardType.OPEN_ALBUM, new LevelMapOpenAlbumCustomizer()},
                {LevelMapRewardType.GAME_MANIA, new LevelMapGameManiaCustomizer()},
                {LevelMapRewardType.LEVEL_BOOM_BOOSTER, new LevelMapLevelBoomCustomizer()},
                {LevelMapRewardType.DOUBLE_XP, new LevelMapDoubleXpCustomizer()},
                {LevelMapRewardType.OPEN_CLANS, new LevelMapOpenClansCustomizer()},
                {LevelMapRewardType.GEMS, new LevelMapGemsCustomizer()},
                {LevelMapRewardType.CLUB_POINTS, new LevelMapClubPointsCustomizer()},
                {LevelMapRewardType.SURPRISE_GIFT, new LevelMapSurpriseGiftCustomizer()},
                {LevelMapRewardType.FINISH_MAP, new LevelMapFinishMapCustomizer()},
            };
        }

        /// <summary>
        /// Returns null for an unknown or unlisted type. TryGetValue throws on a null key.
        /// </summary>
        public ILevelMapMilestoneCustomizer GetMilestoneCustomizer(string milestoneType)
        {
            _classMap.TryGetValue(milestoneType, out var customizer);
            return customizer;
        }
    }
}
