/*
 * One previewed combination: its id and the rewards deserialized from its info JSON.
 */
using System.Collections.Generic;
using BRITEVEX.ChooseFeatureBonus.BonusGameContainer.Models;

namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer
{
    public class PreviewGame
    {
        public int Id { get; set; }
        public List<ChooseFeatureBonusReward> Rewards { get; set; }
    }
}
