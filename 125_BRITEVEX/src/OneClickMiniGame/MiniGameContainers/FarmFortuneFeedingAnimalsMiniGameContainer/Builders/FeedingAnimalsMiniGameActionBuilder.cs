/*
 * Turns the wheel mini game's models into animation sequences. Start and restore both draw the
 * same preview: each sector gets its color state and a formatted coin value, and then the
 * background and the main animation are shown. A spin click starts the wheel at once and disables
 * the spin button before any server answer. The click response then stops the wheel on the
 * returned index, plays the sounds, waits for the main animation to end and dispatches the win
 * dialog event with the sector value.
 */
using Monosyne.Actions.Interval;
using OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer.Model;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer.Builders
{
    public class FeedingAnimalsMiniGameActionBuilder :
        IMinigameActionBuilder<FeedingAnimalsMiniGameStartModel, FeedingAnimalsMiniGameClickModel>
    {
        /// <summary>
        /// Start and restore share one preview, so a restored game looks the same as a fresh one.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(FeedingAnimalsMiniGameStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(FeedingAnimalsMiniGameStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        /// <summary>
        /// Runs before the play result is known, so it uses only constant ids; all three steps
        /// start together in parallel.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            return AnimationBuilder
                .CreateParallel(actionFactoryContainer)
                .State.ChangeState(FeedingAnimalsMiniGameConstants.MainAnimationId,
                    FeedingAnimalsMiniGameConstants.AnimState)
                .State.ChangeState(FeedingAnimalsMiniGameConstants.SpinButtonId,
                    FeedingAnimalsMiniGameConstants.DisState)
                .Wheel.Start(FeedingAnimalsMiniGameConstants.WheelItemId)
                .Build();
        }

        /// <summary>
        /// Steps run in series: the wheel must stop on StopIndex before the sounds play, and the
        /// win event is sent only after the main animation reaches anim_end, then waited on before
        /// the sequence finishes.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(FeedingAnimalsMiniGameClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // A win-all result plays its own sound in place of the regular prize sound.
            var sectorSound = dto.WinAll
                ? FeedingAnimalsMiniGameConstants.WinAllSectorSound :
                FeedingAnimalsMiniGameConstants.WinRegularSectorSound;

            return AnimationBuilder
                .CreateSeries(actionFactoryContainer)
                .Wheel.Stop(FeedingAnimalsMiniGameConstants.WheelItemId, dto.StopIndex)
                .State.ChangeState(sectorSound, FeedingAnimalsMiniGameConstants.PlayState)
                .State.ChangeState(FeedingAnimalsMiniGameConstants.WheelShineSound,
                    FeedingAnimalsMiniGameConstants.PlayState)
                .State.WaitState(FeedingAnimalsMiniGameConstants.MainAnimationId,
                    FeedingAnimalsMiniGameConstants.AnimEndState)
                .Event.DispatchAndWaitEvent(FeedingAnimalsMiniGameConstants.MiniGameShowWinDialoguePopupEvent,
                    dto.SectorValue, true)
                .Build();
        }

        private static AbstractIntervalAction ShowGamePreview(FeedingAnimalsMiniGameStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Values are rounded half away from zero before formatting, so 2.5 shows as 3 and 1.49
            // shows as 1.
            var formatter = new RangeFormatContainer(RangeFormatterInfoPresets.DefaultRangeFormatterInfos);
            var minigameAnimationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer).Group
                .Parallel(ParallelType.None);

            // Index i is the list position, not the sector's Id, so segment and text ids follow
            // the order in which the data builder produced the sectors.
            for (var i = 0; i < dto.SectorValues.Count; i++)
            {
                var value =
                    formatter.Format(System.Math.Round(dto.SectorValues[i].SectorValue,
                        System.MidpointRounding.AwayFromZero));
                var sectorPieceId = string.Format(FeedingAnimalsMiniGameConstants.WheelSectorPattern, i);
                // For color white and i = 2 this gives txt_coins_white_2, which matches the
                // per-color text ids the configuration registers.
                var textId =
                    string.Format(
                        FeedingAnimalsMiniGameConstants.WheelSectorTextPattern + dto.SectorValues[i].Color + "_{0}",
                        i);
                minigameAnimationBuilder
                    .State.ChangeState(sectorPieceId,
                        dto.SectorValues[i].Color)
                    .Text.ChangeText(textId, value);
            }

            // With BackgroundId 2 the background state becomes product_2.
            var gameState = string.Format(FeedingAnimalsMiniGameConstants.MiniGameBackgroundPattern, dto.BackgroundId);

            // End closes the sector group, so the background and main show steps come after all
            // sector updates in the series.
            return minigameAnimationBuilder
                .Group.End()
                .State.ChangeState(FeedingAnimalsMiniGameConstants.Background, gameState)
                .State.ChangeState(FeedingAnimalsMiniGameConstants.MainAnimationId,
                    FeedingAnimalsMiniGameConstants.ShowState)
                .Build();
        }
    }
}
