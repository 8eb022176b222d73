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
        Purple = 3,
        /// <summary>The purple trophy as 109's panel cells call it: the one collected again and again (its count shown).</summary>
        Collect = Purple,
        /// <summary>The purple trophy as 109's panel calls it while its promotion runs.</summary>
        Promo = Purple,
        /// <summary>The purple trophy as 109's panel calls it for its reward panel.</summary>
        PurpleReward = Purple,
        /// <summary>The type 109's fake notifications service gives its made-up trophies.</summary>
        HayBale = 4
    }
}
