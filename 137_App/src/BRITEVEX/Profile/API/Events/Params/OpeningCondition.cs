namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>When the profile editor opens: always (Forced, TrueForce), only when the profile is not filled yet
    /// (IfNotFilled), only in the player's own clan's context (OnlyMyClanContext), or as asked with no condition (None).</summary>
    public enum OpeningCondition
    {
        None,
        Forced,
        IfNotFilled,
        TrueForce,
        OnlyMyClanContext
    }
}
