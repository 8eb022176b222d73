/*
 * Shared base for the game's animation builders: it holds a chips number formatter and an
 * "x"-prefixed multiplier formatter for subclasses, and two helpers. UpdateTimer chooses one of
 * three timer actions from the pick state in SlotoBossData. SetPrizePoolValue publishes a
 * "GetPrizePoolData" request for a machine and state key, and its callback turns the returned
 * amount into a text-change animation on the target field.
 */
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public abstract class SlotoBossAnimationBuilderBase
    {
        protected readonly NumberFormatter Formatter = new NumberFormatter(FormatterType.Chips);
        protected readonly IValueFormatter MultiplierFormatter = new SlotoBossMultiplierFormatter();
        private const string UiChipsStat = "BRITEVEX.Chips";

        protected void UpdateTimer(SlotoBossTimerAnimationBuilder timer, Models.SlotoBossData data, IAnimationBuilder builder,
            AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactory)
        {
            // Empty picks are checked first, so the timer is hidden even when auto-pick is on;
            // only with picks left does auto-pick choose Reset over Update.
            if (data.IsPicksEmpty)
            {
                timer.Hide(builder);
            }
            else if (!data.IsAutoPick)
            {
                timer.Update(data, builder, actionFactory);
            }
            else
            {
                timer.Reset(builder);
            }
        }

        protected void SetPrizePoolValue(string chipsStateKey, int machineId, string targetTextFieldId, IAnimationBuilder builder, AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactory)
        {
            // The callback receives the ResponsePrizePoolDto and returns the animation to run, so
            // the text changes only once a response arrives.
            builder.Event.PublishRequestEvent<Contracts.ResponsePrizePoolDto>("GetPrizePoolData",new Contracts.RequestPrizePoolDto(){MachineId = machineId, StateKey = chipsStateKey}, UiChipsStat, dto =>
                 GetUpdateStartPrizePoolAnimation(targetTextFieldId, dto, actionFactory)); 
        }
        
        private Monosyne.Actions.Interval.AbstractIntervalAction GetUpdateStartPrizePoolAnimation(string targetTextFieldId, Contracts.ResponsePrizePoolDto dto, AnimationBuilder.Contracts.ActionFactories.IActionFactoryContainer actionFactory)
        {
            // The amount is formatted with the chips formatter, not the multiplier one.
            var chips = Formatter.Format(dto.Amount);
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactory)
                .Text.ChangeText(targetTextFieldId, chips).Build();
        }
    }
}
