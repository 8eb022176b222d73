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
        Unknown,
        // Other names 125's saga jackpot gives the same wedges.
        None = Empty,
        Default = Empty,
        JackpotMain = Jackpot,
        Minor = MinorJackpot,
        Major = MajorJackpot,
        Grand = GrandJackpot,
        MinorJP = MinorJackpot,
        MajorJP = MajorJackpot,
        GrandJP = GrandJackpot,
        Lionmingo = LionMiniGame,
        Wolfingo = WolfMiniGame,
        LionmingoJackpot = LionMiniGame,
        WolfingoJackpot = WolfMiniGame
    }
}
