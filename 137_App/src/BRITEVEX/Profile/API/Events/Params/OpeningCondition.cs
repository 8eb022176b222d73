namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>When the profile editor opens: always (Forced, TrueForce), only if the player has no profile yet, ...</summary>
    public enum OpeningCondition
    {
        None,
        Forced,
        TrueForce,
        IfNotFilled,
        OnlyMyClanContext
    }
}
