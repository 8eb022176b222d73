// The program's own contract: where the level map popup was opened from (the "LevelMap"/OpenLevelMap payload, read by its analytics).
namespace BRITEVEX.LevelMap.API
{
    public enum LevelMapOpenSource
    {
        Widget,
        LobbyIcon,
        ReachingMilestone,
        Restoring,
        /// <summary>The widget's name for a map opened on a milestone just reached, as the analytics read it.</summary>
        Complete = ReachingMilestone,
        /// <summary>The widget's name for a restored map, as the analytics read it.</summary>
        Restore = Restoring
    }
}
