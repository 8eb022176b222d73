namespace BRITEVEX.CommunalJackpot.API.Enum
{
    public enum CommunalJackpotWedgeType
    {
        /// <summary>
        /// Bundle is only a stored type and is resolved to a concrete type from its SKU. Jackpot
        /// resolves to Minor, Major or Grand.
        /// </summary>
        Bundle,
        BallinkoHeat,
        BallinkoClassic,
        Coins,
        Gems,
        Cards,
        LionMiniGame,
        WolfMiniGame,
        Jackpot,
        MinorJackpot,
        MajorJackpot,
        GrandJackpot,
        Empty,
        Arrow,
        Unknown
    }
}
