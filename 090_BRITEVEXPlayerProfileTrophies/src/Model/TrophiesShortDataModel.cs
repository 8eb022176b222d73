/*
 * Short profile model that holds the flattened medal items, stored as the given list reference.
 */
using System.Collections.Generic;
using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.Trophies.Model
{
    public class TrophiesShortDataModel : PlayerProfileFeatureShortModelBase
    {
        public readonly List<TrophiesItemModel> Trophies;

        public TrophiesShortDataModel(List<TrophiesItemModel> trophies)
        {
            Trophies = trophies;
        }
    }
}
