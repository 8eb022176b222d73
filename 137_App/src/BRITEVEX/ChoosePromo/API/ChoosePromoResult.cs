namespace BRITEVEX.ChoosePromo.API
{
    /// <summary>
    /// The result of "ChoosePromo"/"ChoosePromoShow".
    /// </summary>
    public enum ChoosePromoResult
    {
        Showed,
        Submitted,
        Skipped,
        LoadError,
        LoadingFailed
    }
}
