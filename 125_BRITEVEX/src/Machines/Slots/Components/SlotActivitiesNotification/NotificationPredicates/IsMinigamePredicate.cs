/*
 * Decides whether a minigame is still pending. It sums minigame triggers from the current spin
 * response and compares them with the minigame completions recorded in the model.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

namespace BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates;

public class IsMinigamePredicate : ISlotActivityEvaluatorPredicate
{
    public bool Evaluate(SlotContext slotContext, SlotActivitiesModelDto slotActivitiesModelDto)
    {
        // Counts every user-targeted feature trigger with a minigame win type, so this term alone
        // can exceed 1.
        var minigameFeaturesTriggersCount = slotContext.CurrentResponse.FeaturesTrigger.AsEnumerable()
            .ByTargetType("USER")
            .ByWinType(FeaturesType.MiniGame).Count();
        // A scatter adds 1 only when its type is one of the three listed.
        var minigameScatterCount =
            slotContext.CurrentResponse.IsScatter &&
            (slotContext.CurrentResponse.ScatterType == "MINI_GAME" ||
             slotContext.CurrentResponse.ScatterType == "PAYING" ||
             slotContext.CurrentResponse.ScatterType == "PAYING_WITHOUT_CHOOSE")
                ? 1
                : 0;
        var isMinigameStatesLeft = new IsSuitableConditionsFromProgressiveStatesEvaluator(slotContext.CurrentResponse,
                IsMinigameWinType)
            .Evaluate()
            ? 1
            : 0;
        // For example, two user minigame triggers plus a matching progressive checkpoint give 3.
        // The predicate then stays true until three MinigameCompleteEvent arrivals bring
        // MiniGamesFinishedCount to 3.
        var miniGamesCount = minigameFeaturesTriggersCount + minigameScatterCount + isMinigameStatesLeft;
        return miniGamesCount > slotActivitiesModelDto.MiniGamesFinishedCount;
    }

    private static bool IsMinigameWinType(NreCheckpoint checkpoint)
    {
        return checkpoint.winType == "START_MINI_GAME" ||
               checkpoint.winType == "START_MINI_GAME_AND_COLLECT_COINS_PRIZE_POOL";
    }
}
