// Stand-in for the framework's bonus kinds (BRITEVEX.Bonuses.API.Models.BonusTypeId). 096's models carry one; no
// part in the build names a member yet (RegularBonusModel.Empty uses 0), so the members come with the parts that do.
namespace BRITEVEX.Bonuses.API.Models
{
    public enum BonusTypeId
    {
        /// <summary>No kind given (the default).</summary>
        Undefined = 0,
        ActivationWelcomeBonus,
        /// <summary>No bonus kind at all (a power-up with no bonus page).</summary>
        NULL,
        /// <summary>The bonus for a player whose account was migrated (066's migration intro).</summary>
        Migration,
        /// <summary>The reward of a watched rewarded video (098, 088).</summary>
        RewardedVideo,
        /// <summary>The daily games' new day bonus (its second currency update plays no animation, 125).</summary>
        NewDailyGames
    }
}
