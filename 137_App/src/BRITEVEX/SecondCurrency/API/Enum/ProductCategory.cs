namespace BRITEVEX.SecondCurrency.API.Enum
{
    /// <summary>
    /// What a second-currency purchase is for, passed as the spending's transaction source type
    /// (125/BoosterBonusEpisodes2 passes NONE).
    /// </summary>
    public static class ProductCategory
    {
        public const int NONE = 0;
    }
}
