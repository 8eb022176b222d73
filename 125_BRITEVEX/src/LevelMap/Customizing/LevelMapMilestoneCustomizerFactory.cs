/*
 * Maps reward type strings to customizer instances that are built once in the constructor, so each
 * lookup for a type returns the same instance. An unknown type gives null, so callers must check
 * the result before using it.
 */
using System.Collections.Generic;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Customizing.Customizer;

namespace BRITEVEX.LevelMap.Customizing
{
    public class LevelMapMilestoneCustomizerFactory : ILevelMapMilestoneCustomizerFactory
    {
        private readonly Dictionary<string, ILevelMapMilestoneCustomizer> _classMap;

        public LevelMapMilestoneCustomizerFactory()
        {
            // The capacity comes from the reward types list count; the initializer calls Add,
            // which throws ArgumentException on an equal key, so every reward type constant listed
            // here must be distinct.
            _classMap = new Dictionary<string, ILevelMapMilestoneCustomizer>(LevelMapRewardType.RewardTypesList.Count)
            {
                {LevelMapRewardType.OpenMachines, new LevelMapOpenMachinesCustomizer()},
                {LevelMapRewardType.Ballinko, new LevelMapBallinkoCustomizer()},
                {LevelMapRewardType.Coins, new LevelMapCoinsCustomizer()},
                {LevelMapRewardType.OpenPiggy, new LevelMapOpenPiggyCustomizer()},
                {LevelMapRewardType.FreePiggy, new LevelMapFreePiggyCustomizer()},
                {LevelMapRewardType.OpenAlbum, new LevelMapOpenAlbumCustomizer()},
                {LevelMapRewardType.GameMania, new LevelMapGameManiaCustomizer()},
                {LevelMapRewardType.LevelBoomBooster, new LevelMapLevelBoomCustomizer()},
                {LevelMapRewardType.DoubleXp, new LevelMapDoubleXpCustomizer()},
                {LevelMapRewardType.OpenClans, new LevelMapOpenClansCustomizer()},
                {LevelMapRewardType.Gems, new LevelMapGemsCustomizer()},
                {LevelMapRewardType.ClubPoints, new LevelMapClubPointsCustomizer()},
                {LevelMapRewardType.SurpriseGift, new LevelMapSurpriseGiftCustomizer()},
                {LevelMapRewardType.FinishMap, new LevelMapFinishMapCustomizer()},
            };
        }

        public ILevelMapMilestoneCustomizer GetMilestoneCustomizer(string milestoneType)
        {
            // On a miss TryGetValue leaves customizer null and that null is returned; a null
            // milestoneType makes TryGetValue throw ArgumentNullException.
            _classMap.TryGetValue(milestoneType, out var customizer);
            return customizer;
        }
    }
}
