/*
 * Builds the wheel bonus animations as action chains through the animation builder. Start and
 * restore share one preview, which fills in the sector labels, shows the balance in the currency
 * text and waits for the main object's transition state. A click starts three steps in parallel:
 * it hides the spin button, starts the spin sound and starts the wheel. The server response then
 * runs in series: it stops the wheel on the won sector and plays sounds chosen by whether that
 * sector is win-all. It then counts the currency text from the start amount to the final amount,
 * hides the main object and dispatches a currency update event.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Model;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;


namespace BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Builders
{
    public class CubsAndJoeysWheelBonusActionBuilder : IMinigameActionBuilder<CubsAndJoeysWheelBonusStartModel, CubsAndJoeysWheelBonusClickModel>
    {
        /// <summary>
        /// One formatter instance serves both the preview balance text and the counting animation,
        /// so both show numbers in the same format.
        /// </summary>
        private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();

        public AbstractIntervalAction BuildStartAnimation(CubsAndJoeysWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(CubsAndJoeysWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        /// <summary>
        /// The steps go into a parallel builder, so they start together rather than one after
        /// another. The spin sound is a state object set to play here, and the response animation
        /// later returns it to default.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder
                .CreateParallel(actionFactoryContainer)
                    .State.ChangeState(CubsAndJoeysWheelBonusConstants.SpinButtonId, "hide", false)
                    .State.ChangeState(CubsAndJoeysWheelBonusConstants.SoundWheelSpin, "play", false)
                    .Wheel.Start(CubsAndJoeysWheelBonusConstants.WheelItemId)
                .Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(CubsAndJoeysWheelBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder
                .CreateSeries(actionFactoryContainer)
                    .Wheel.Stop(CubsAndJoeysWheelBonusConstants.WheelItemId, dto.BonusSectorInfo.SectorId)
                    .Sound.PlaySound(CubsAndJoeysWheelBonusConstants.SoundWheelStop)
                    .State.ChangeState(CubsAndJoeysWheelBonusConstants.SoundWheelSpin, "default", false);

            // Only the reveal and voice sound pair differs between win-all and ordinary sectors;
            // the win-state wait, counting and hide steps that follow run in both cases.
            if (dto.BonusSectorInfo.IsWinAllSector)
            {
                animationBuilder
                    .Sound.PlaySound(CubsAndJoeysWheelBonusConstants.SoundRevealWinAll)
                    .Sound.PlaySound(CubsAndJoeysWheelBonusConstants.SoundVoWinAll);
            }
            else
            {
                animationBuilder
                    .Sound.PlaySound(CubsAndJoeysWheelBonusConstants.SoundRevealPrize)
                    .Sound.PlaySound(CubsAndJoeysWheelBonusConstants.SoundVoAnotherSector);
            }

            // Example: StartAmount 100 and FinalAmount 150 animate the currency text from 100 to
            // 150 using the 800 counting delay. The chain then waits the 4000 booster delay before
            // the main object's hide state and the event.
            animationBuilder
                .State.WaitState(CubsAndJoeysWheelBonusConstants.WinSectorId, "win")
                .Sound.PlaySound(CubsAndJoeysWheelBonusConstants.SoundCurrency)
                .Text.AnimateTextProgress(CubsAndJoeysWheelBonusConstants.TxtCurrency,
                    dto.StartAmount, dto.FinalAmount, CubsAndJoeysWheelBonusConstants.CurrencyCountingDelay,
                    _simpleDigitRangeFormatter)
                .General.Delay(CubsAndJoeysWheelBonusConstants.BoosterDelay)
                .State.WaitState(CubsAndJoeysWheelBonusConstants.MainId, "hide")
                .Event.DispatchEvent("SecondCurrencyUpdated");

            return animationBuilder.Build();
        }

        private AbstractIntervalAction ShowGamePreview(CubsAndJoeysWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder
                .CreateSeries(actionFactoryContainer);

            foreach (var sectorInfo in dto.Sectors)
            {
                // With SectorId 3 the template gives the text id sector_txt_3.
                var itemId = string.Format(CubsAndJoeysWheelBonusConstants.TxtSectorTemplate, sectorInfo.SectorId);
                // Win-all sectors keep whatever label the scene already has; only prize sectors
                // get their numeric value written.
                if (!sectorInfo.IsWinAllSector)
                {
                    animationBuilder.Text.ChangeText(itemId, sectorInfo.Value.ToString());
                }
            }

            animationBuilder
                .Text.ChangeText(CubsAndJoeysWheelBonusConstants.TxtCurrency, _simpleDigitRangeFormatter.Format(dto.Balance))
                .State.WaitState(CubsAndJoeysWheelBonusConstants.MainId, "transition");

            return animationBuilder.Build();
        }
    }
}
