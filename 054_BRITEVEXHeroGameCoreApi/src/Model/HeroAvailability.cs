namespace BRITEVEX.HeroGameCore.Api.Model
{
    /// <summary>
    /// Available is the first member, so default values read as Available.
    /// </summary>
    public enum HeroAvailability
    {
        Available,
        Frozen
    }
}
