/*
 * Builds the wheel mini-game animations. Start and restore both run the preview, which picks a
 * silver or gold wheel from BackgroundId, labels the sectors, and shows the initial prize and the
 * wheel scene. The preview also stores the wheel type in a field that the response animation reads
 * to name the winning segment state. A preview must therefore be built on the same instance before
 * a click response. A click spins the wheel with its scene animation and sound. The response stops
 * the wheel on the given sector and then either runs a prize popup with a collect button or simply
 * hides the scene.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using OneClickMiniGame.MiniGameContainers.Wolf3WheelMiniGame.Models;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace OneClickMiniGame.MiniGameContainers.Wolf3WheelMiniGame.Builders
{
    public class Wolf3WheelActionBuilder : IMinigameActionBuilder<Wolf3WheelStartModel, Wolf3WheelClickModel>
    {
        private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();

        /// <summary>
        /// Set to silver or gold by BuildPreviewAnimation. The response builds the segment win
        /// state name from it, for example gold_win.
        /// </summary>
        private string _wheelType = string.Empty;

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Runs in parallel so the scene animation, the wheel sound and the spin all start
            // together.
            var animBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer)
                .State.ChangeState("scene_wheel", "anim", false)
                .State.ChangeState("sound_wheel","play", false)
                .Wheel.Start("wheel");

            return animBuilder.Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(Wolf3WheelClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // Stops on dto.SectorId, resets the wheel sound, and waits for that segment's win
            // state, for example segment_3 with gold_win.
            animBuilder.Wheel.Stop("wheel", dto.SectorId)
                .State.ChangeState("sound_wheel","default", false)
                .State.WaitState($"segment_{dto.SectorId}", $"{_wheelType}_win");

            if (dto.IsMultiplier)
            {
                if (dto.IsMultiplierWin)
                {
                    // The prize label counts up from InitialWin to WinValue over 2000 while the
                    // prize sound plays. When IsMultiplierWin is false this is skipped, leaving
                    // the preview's initial prize text.
                    animBuilder.Group.Parallel(ParallelType.All)
                        .Text.AnimateTextProgress("prize_txt", dto.InitialWin, dto.WinValue, 2000,
                            _simpleDigitRangeFormatter)
                        .State.ChangeState("sound_prize","play", false).Group.End();
                }

                // After a fixed 3500 pause, the popup shows the formatted win, and the sequence
                // blocks until collect_btn is clicked.
                animBuilder
                    .General.Delay(3500)
                    .Text.ChangeText("win_txt", _simpleDigitRangeFormatter.Format(dto.WinValue))
                    .State.WaitState("start_popup", "show")
                    .Button.WaitForClick("collect_btn");

                // Runs only after collect. The prize event carries WinValue, the map event is
                // cancelled, the popup resets and the scene hides, all in parallel.
                animBuilder.Group.Parallel(ParallelType.All)
                    .Event.DispatchEvent("MiniGameFinishedWithPrize", dto.WinValue)
                    .Event.DispatchEvent("CancelShowMapAfterMiniGame", null)
                    .State.ChangeState("start_popup", "default", false)
                    .State.WaitState("scene_wheel", "hide").Group.End();
            }
            else
            {
                // Without a multiplier there is no popup and no event: just a 2000 pause, then the
                // scene hides.
                animBuilder
                    .General.Delay(2000)
                    .State.WaitState("scene_wheel", "hide");
            }

            return animBuilder.Build();
        }

        public AbstractIntervalAction BuildRestoreAnimation(Wolf3WheelStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            return BuildPreviewAnimation(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildStartAnimation(Wolf3WheelStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            return BuildPreviewAnimation(dto, actionFactoryContainer);
        }

        private AbstractIntervalAction BuildPreviewAnimation(Wolf3WheelStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // BackgroundId 0 gives silver, and any other value gives gold.
            _wheelType = dto.BackgroundId == 0 ? "silver" : "gold";

            foreach (var wheelInfo in dto.WheelSectorsInfo)
            {
                // Sectors with an empty value get no label. A value of "3" becomes x3.
                if (wheelInfo.Value != string.Empty)
                {
                    animBuilder.Text.ChangeText($"txt_collect_{wheelInfo.SectorId}", "x" + wheelInfo.Value);
                }
            }

            // This initial prize text is also the starting point of the count-up in the response
            // animation.
            animBuilder.Text.ChangeText("prize_txt", _simpleDigitRangeFormatter.Format(dto.InitialWin));
            animBuilder.State.ChangeState("bg_switch", _wheelType, false);
            animBuilder.State.WaitState("scene_wheel", "show");

            return animBuilder.Build();
        }
    }
}
