namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Builders
{
    /// <summary>
    /// The royal flip bonus's own buttons, as its input processor reports them and its action builder plays them:
    /// 0 opens the help page, 1 closes it, any other toggles the sound.
    /// </summary>
    public enum ClosedButtonIds
    {
        MoreInfo = 0,
        Close = 1,
        Sound = 2
    }
}
