// Stand-in for the framework's promotions (BRITEVEX.Promotions.Model.GamePromotion): the promotions a game runs.
namespace BRITEVEX.Promotions.Model
{
    public enum GamePromotion
    {
        StoreBonus,
        /// <summary>The piggy bank's promotions (125/PiggyBank): more coins, the club's bonus, the perks-plus indication.</summary>
        PiggyMoreCoins,
        PiggySlotoClubBonus,
        PerksPlusPopup,
        /// <summary>The level-up popup's promotions (125/Machines LevelUpModelBuilder): golden levels and their multipliers.</summary>
        DoubleBoom,
        LevelBlast,
        /// <summary>The mega bonus wheel's promotions (125/MegaBonus): the friends multiplier, the status boost; and the
        /// star dice's loot box promotion (125/StarDiceBonus).</summary>
        MegaBonusFriendsMultiplier,
        StatusBoost,
        Lootbox_star_dice,
        Status,
        XpMultiplierPromotion,
        /// <summary>The loyalty perks indication on 047's double mini-game.</summary>
        Mgap,
    }
}
