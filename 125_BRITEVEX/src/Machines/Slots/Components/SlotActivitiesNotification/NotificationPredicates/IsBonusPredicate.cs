/*
 * Decides whether a bonus game is still pending. It counts up to three bonus sources in the
 * current spin response and compares that with the bonus completions the model has recorded.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates;

public class IsBonusPredicate : ISlotActivityEvaluatorPredicate
{
    public bool Evaluate(SlotContext slotContext, SlotActivitiesModelDto slotActivitiesModelDto)
    {
        var isClassicBonus = slotContext.CurrentResponse.IsBonus
            ? 1
            : 0;
        var isPrizePoolBonus = slotContext.CurrentResponse.SurpriseType == 2
            ? 1
            : 0;
        var isBonusStatesLeft = new IsSuitableConditionsFromProgressiveStatesEvaluator(slotContext.CurrentResponse,
                IsBonusWinType)
            .Evaluate()
            ? 1
            : 0;
        // Each source adds at most 1, so the total is 0 to 3. For example, a classic bonus plus a
        // SurpriseType 2 response gives 2. That stays active until two bonus-ended events raise
        // BonusGamesFinishedCount to 2.
        var bonusGamesCount = isClassicBonus + isPrizePoolBonus + isBonusStatesLeft;
        return bonusGamesCount > slotActivitiesModelDto.BonusGamesFinishedCount;
    }

    private static bool IsBonusWinType(NreCheckpoint checkpoint)
    {
        return checkpoint.winType == "START_BONUS_GAME" || checkpoint.winType == "START_BONUS_GAME_WITH_PRIZE_POOL";
    }
}
