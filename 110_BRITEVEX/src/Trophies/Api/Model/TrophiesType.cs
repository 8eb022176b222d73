namespace BRITEVEX.Trophies.Api.Model
{
    /// <summary>
    /// Values run 0 to 3 in tier order; Bronze is zero, matching default(TrophiesType).
    /// </summary>
    public enum TrophiesType
    {
        Bronze = 0,
        Silver = 1,
        Gold = 2,
        Purple = 3
    }
}
