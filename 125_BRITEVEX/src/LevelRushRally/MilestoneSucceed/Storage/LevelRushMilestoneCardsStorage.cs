/*
 * Keeps one milestone card view result per milestone index in memory, so a card saved once can be
 * fetched later by that index.
 */
using System.Collections.Generic;
using BRITEVEX.LevelRushRally.API.ViewContracts;

namespace BRITEVEX.LevelRushRally.MilestoneSucceed.Storage
{
    public class LevelRushMilestoneCardsStorage: ILevelRushMilestoneCardsStorage
    {
        private readonly Dictionary<int, LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneView>> _views = new Dictionary<int, LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneView>>();

        public void SaveCard(int milestoneIndex, LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneView> view)
        {
            // Saving an index that already exists replaces the earlier card, so the latest save
            // wins.
            if (_views.ContainsKey(milestoneIndex))
            {
                _views.Remove(milestoneIndex);
            }
            _views.Add(milestoneIndex, view);
        }

        public LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneView> GetCard(int milestoneIndex)
        {
            // Reading an index that was never saved throws KeyNotFoundException.
            return _views[milestoneIndex];
        }
    }
}
