namespace BRITEVEX.ClansMascot.Character.Tutorial.ByeTutorial.View
{
    public enum ClansMascotByeTutorialViewResult
    {
        /// <summary>
        /// Result of the bye tutorial view: the player either stays or leaves.
        /// </summary>
        Stay,
        Leave,
        /// <summary>The popup closed without a choice (its close button), as Stay.</summary>
        Cancel = Stay
    }
}
