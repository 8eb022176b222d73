using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.Model
{
    /// <summary>
    /// One sub-feature of the profile: its type, where it stands, whether it has a page of its own (a tab in the left
    /// panel) and its short model, the item the home page shows for it.
    /// </summary>
    public class PlayerProfileFeatureShortModel
    {
        public PlayerProfileFeatureType Type { get; set; }
        public PlayerProfileFeaturePosition Position { get; set; }
        public int Priority { get; set; }
        public bool HasFeaturePage { get; set; }
        public PlayerProfileFeatureShortModelBase Info { get; set; }
    }
}
