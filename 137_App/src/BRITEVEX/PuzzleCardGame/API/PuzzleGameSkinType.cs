namespace BRITEVEX.PuzzleCardGame.API
{
    /// <summary>
    /// The look (and payment page) of a puzzle card game.
    /// </summary>
    public enum PuzzleGameSkinType
    {
        FortuneGlam,
        FortunePuppy,
        OzarkGold,
    }
}
