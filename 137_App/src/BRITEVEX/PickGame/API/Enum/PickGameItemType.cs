namespace BRITEVEX.PickGame.API.Enum
{
    /// <summary>
    /// What a board item (a blast tile, a door) holds, as the server's item "type" strings name it: Hidden until it is
    /// picked, then Empty (nothing: the session ends), Coins, Gems, Cards, GrandPrize, Jackpot (a progressive jackpot
    /// symbol), Lucky, MilestoneUpgrade (the milestone's reward is upgraded), Special (a secret door on the last
    /// board), FinalProgressReward; DoorsClosed is a door shown shut again; PrizeMole a door
    /// hiding the doors game's mole (its prize); Unknown for any other type string.
    /// </summary>
    public enum PickGameItemType
    {
        Unknown,
        Hidden,
        Empty,
        Coins,
        Gems,
        Cards,
        GrandPrize,
        Jackpot,
        Lucky,
        MilestoneUpgrade,
        Special,
        SecretDoor,
        FinalProgressReward,
        DoorsClosed,
        PrizeMole,
        // The names the blast game's board, popups and the doors game read the same types by.
        EmptySpace = Empty,
        Star = Empty,
        SmallReward = Coins,
        SmallWin = Coins,
        CoinsSmall = Coins,
        Diamond = Coins,
        FreeGems = Gems,
        Gem = Gems,
        FreeCards = Cards,
        Card = Cards,
        GrandWin = GrandPrize,
        JackpotSymbol = Jackpot
    }
}
