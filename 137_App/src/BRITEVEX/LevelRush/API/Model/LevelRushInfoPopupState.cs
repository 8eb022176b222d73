namespace BRITEVEX.LevelRush.API.Model
{
    /// <summary>How the info popup opens: on a challenge the player has just entered (with its tutorial dimming first), in progress, or as the tutorial.</summary>
    public enum LevelRushInfoPopupState
    {
        FirstEnter,
        InProgress,
        Tutorial
    }
}
