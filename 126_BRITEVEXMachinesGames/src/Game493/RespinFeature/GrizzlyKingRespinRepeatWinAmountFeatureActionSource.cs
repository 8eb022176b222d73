/*
 * Customizes the respin counter animations for the repeat-win-amount respin feature. Per-reel
 * counter updates are replaced by zero-length no-op actions. The indicator is rebuilt as a quick
 * series of state and text changes. Recovery is skipped when the restored respin count is above 3.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinRepeatWinAmount;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game493.RespinFeature
{
    internal class GrizzlyKingRespinRepeatWinAmountFeatureActionSource : RespinRepeatWinAmountFeatureActionSource
    {
        protected override AbstractIntervalAction UpdateCounterByReel(IFeatureBuilderViewInfo featureBuilderViewInfo, int indexReel)
        {
            return new EmptyIntervalAction(0);
        }

        protected override AbstractIntervalAction RespinIndicatorChangeText(bool isStart, int respinCount, bool allReelStoped)
        {
            var actions = QuickSeriesActionBuilder.CreateActionBuilder();

            // A count of 1 uses rs_one, and any other count uses rs_many.
            string stateName = respinCount == 1 ? "rs_one" : "rs_many";
            actions.Add(new ChangeStateAction(stateName, () => TextContainer.StateMachine));
            actions.Add(new ChangeTextAction(respinCount.ToString(), () => TextBox));
            actions.Add(new ChangeStateAction("show", () => Explosion.StateMachine));

            // Salute plays only when the count is 3 on an update that is not the start; a starting
            // count of 3 only shows the explosion.
            if(!isStart && respinCount == 3)
            {
                actions.Add(new ChangeStateAction("salute", () => Explosion.StateMachine));
            }

            return actions.Build();
        }

        protected override AbstractIntervalAction RecoverySetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var viewDto = (CashSlotRespinFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            // Counts of 4 or more restore nothing, and counts of 3 or less go through the base
            // recovery.
            if(viewDto.RespinCount > 3)
            {
                return new EmptyIntervalAction(0);
            }

            return base.RecoverySetFunc(featureBuilderViewInfo, actionFeatureContext);
        }
    }
}
