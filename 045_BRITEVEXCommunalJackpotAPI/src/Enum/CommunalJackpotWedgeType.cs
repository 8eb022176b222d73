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
        // The multiplier wedges of 025's adventures jackpot wheel (no prize on the wedge itself).
        BaseMultiplier,
        BaseFrenzyMultiplier,
        // Other names 125's saga jackpot gives the same wedges.
        None = Empty,
        Default = Empty,
        JackpotMain = Jackpot,
        Jp = Jackpot,
        Minor = MinorJackpot,
        Major = MajorJackpot,
        Grand = GrandJackpot,
        // Other names 025's adventures jackpot gives the same wedges.
        WedgeMinorCashMoney = Coins,
        BallinkoClassicMultiplier = BallinkoClassic,
        BallinkoHeatMultiplier = BallinkoHeat,
        Lion = LionMiniGame,
        Wolf = WolfMiniGame,
        MinorJP = MinorJackpot,
        MajorJP = MajorJackpot,
        GrandJP = GrandJackpot,
        Lionmingo = LionMiniGame,
        Wolfingo = WolfMiniGame,
        LionmingoJackpot = LionMiniGame,
        WolfingoJackpot = WolfMiniGame
    }
}
