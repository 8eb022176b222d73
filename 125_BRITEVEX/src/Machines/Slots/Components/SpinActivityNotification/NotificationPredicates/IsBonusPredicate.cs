/*
 * Reports a bonus in three cases: the response's Bonus flag is set, its surprise type is the
 * standard bonus, or any user-targeted feature trigger has the Bonus win type.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.CustomEventsHandling;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates.Contract;

namespace BRITEVEX.Machines.Slots.Components.SpinActivityNotification.NotificationPredicates
{
    public class IsBonusPredicate : ISpinActivityEvaluatorPredicate
    {
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the null check guards only the trigger query. A
        /// null FeaturesTrigger makes that last branch false.
        /// </summary>
        public bool Evaluate(SpinResponseEx currentResponse, SpinActivityDto spinActivityDto)
        {
            // FeaturesTrigger is null-checked here, like the jackpot predicates.
            return
                currentResponse.Bonus || 
                currentResponse.SurpriseType == (int) SurpriseType.StandardBonus ||
                currentResponse.FeaturesTrigger != null &&
                currentResponse.FeaturesTrigger
                    .ByTargetType("USER")
                    .ByWinType(FeaturesType.Bonus)
                    .Any();
        }
    }
}
