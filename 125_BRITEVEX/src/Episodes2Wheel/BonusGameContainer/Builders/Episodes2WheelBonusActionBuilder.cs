/*
 * Builds the animation sequences for a two-wheel bonus game. Start and restore both go through
 * PrepareAndShowGame, which labels the wheels and either snaps them to saved angles or plays the
 * intro. A click with choice 0 winds both wheels up and starts them; any other choice resolves
 * boxes against _itemsOnSelectionScreen. The click response then stops the wheels on the sectors
 * from the click model, highlights the result and, when the game is over, hides the game and runs
 * the end popup.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.Episodes2Wheel.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Episodes2Wheel.BonusGameContainer.Builders
{
    public class Episodes2WheelBonusActionBuilder : IMinigameActionBuilder<Episodes2WheelBonusStartModel, Episodes2WheelBonusClickModel>
    {
        /// <summary>
        /// Formats the inner wheel reward amounts in PrepareAndShowGame and backs
        /// GetFormattedOuterWheelValue.
        /// </summary>
        private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();
        private readonly IValueFormatter _betValueFormatter = new RangeFormatContainer(RangeFormatterInfoPresets.DefaultRangeFormatterInfos);
        /// <summary>
        /// Never filled in this class, so the branch for a nonzero choice finds it empty.
        /// </summary>
        private IReadOnlyList<BonusItemDto> _itemsOnSelectionScreen = new List<BonusItemDto>();
        
        /// <summary>
        /// Start and restore share one path; the start model's State decides inside
        /// PrepareAndShowGame whether the wheels are snapped to saved angles or the intro is
        /// played.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(Episodes2WheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return PrepareAndShowGame(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(Episodes2WheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return PrepareAndShowGame(dto, actionFactoryContainer);
        }

        /// <summary>
        /// The root builder is parallel, so the two wheel series below run at the same time rather
        /// than one after the other.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer);
            // Choice 0 is the start press: the button is disabled first, then each wheel turns 2
            // degrees one way over 200 ms, pauses 200 ms, turns back 2 degrees over 150 ms and
            // starts spinning. The net turn is zero, and wheel_1 mirrors wheel_0 so the two wind
            // up in opposite directions.
            if (userChoice.UserChoose == 0)
            {
                builder.Button.SetTouchable("btn_start", false);
                builder.State.ChangeState("btn_start", "dis", false);
                builder.Group
                    .Series()
                        .Rotation.RotateByAngleWithDuration("wheel_0", 2, 200)
                        .General.Delay(200)
                        .Rotation.RotateByAngleWithDuration("wheel_0", -2, 150)
                        .Wheel.Start("wheel_0")
                    .Group.End()
                    .Group.Series()
                        .Rotation.RotateByAngleWithDuration("wheel_1", -2, 200)
                        .General.Delay(200)
                        .Rotation.RotateByAngleWithDuration("wheel_1", 2, 150)
                        .Wheel.Start("wheel_1")
                    .Group.End();
            }
            else
            {
                // Every box waits in parallel: the box whose item ItemId equals the chosen value
                // goes to "win" and all others go to "lose". Box names use the list position i, so
                // the list order must match the scene's box numbering.
                builder.Group.Parallel(ParallelType.All);
                for (var i = 0; i < _itemsOnSelectionScreen.Count; i++)
                {
                    var stateName = _itemsOnSelectionScreen[i].ItemId == userChoice.UserChoose ? "win" : "lose";
                    builder.State.WaitState($"box_{i}", stateName);
                }
                builder.Group.End();
            }
            
            
            return builder.Build();
        }

        /// <summary>
        /// Runs in series: a 2000 ms delay, then both wheels stop together on their sectors, then
        /// the sound, the inner sector label and the shimmer run in parallel, then a further 1500
        /// ms pause. "wheel_spins_{InnerWheelSector}" is the same label that PrepareAndShowGame
        /// filled for index i, so the sector number picks the label to highlight.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(Episodes2WheelBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

            builder
                .General.Delay(2000)
                .Group.Parallel(ParallelType.All)
                .Wheel.Stop("wheel_0", dto.InnerWheelSector)
                .Wheel.Stop("wheel_1", dto.OuterWheelSector)
                .Group.End()
                .Group.Parallel(ParallelType.All)
                    .Sound.PlaySound("hide_sound", false)
                    .State.WaitState($"wheel_spins_{dto.InnerWheelSector}", "win")
                    .State.WaitState("win_shimmer", "play")
                .Group.End()
                .General.Delay(1500);
            // On game over, 1500 ms more is added, giving 3000 ms after the highlight before the
            // game hides and the popup is appended to the same series.
            if (dto.IsGameOver)
            {
                builder
                    .General.Delay(1500)
                    .Group.Parallel(ParallelType.All)
                        .State.WaitState("game", "hide")
                    .Group.End();

                    ShowBonusEndPopup(dto, builder);
            }
            
            return builder.Build();
        }

        /// <summary>
        /// Fills the free spin count and the free spin mode state, shows the popup and blocks until
        /// the back button is clicked. Only after that click does it dispatch
        /// "BonusGameFreeSpinsGiven" with the reward data and hide the popup.
        /// </summary>
        private void ShowBonusEndPopup(Episodes2WheelBonusClickModel clickModel, IAnimationBuilder builder)
        {

                builder
                    .Text.ChangeText("fsNumber_value", clickModel.BonusFreeSpinsRewardDataDto.FreeSpins.ToString())
                    .State.ChangeState("multiplier_value", $"fsMode_{clickModel.BonusFreeSpinsRewardDataDto.FreeSpinMode}", false)
                    .State.WaitState("end_popup", "show")
                    .Button.WaitForClick("btn_backToGame")
                    .Event.DispatchEvent("BonusGameFreeSpinsGiven", clickModel.BonusFreeSpinsRewardDataDto)
                    .State.WaitState("end_popup", "hide");
        }

        /// <summary>
        /// Wheel labels are keyed by list index: inner item i sets text "wheel_spins_{i}" from its
        /// reward amount, and outer item i sets "wheelOuter_{i}" to the state for its FsMode. In
        /// LoadedState the wheels are rotated to the saved angles with duration 0, so they jump
        /// there instantly, and the start button stays disabled. Otherwise the game shows and the
        /// intro sound plays before "play".
        /// </summary>
        private AbstractIntervalAction PrepareAndShowGame(Episodes2WheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            for (var i = 0; i < dto.ItemOnInnerWheel.Count; i++) builder.Text.ChangeText($"wheel_spins_{i}", _simpleDigitRangeFormatter.Format(dto.ItemOnInnerWheel[i].BonusReward.Amount));
            for (var i = 0; i < dto.ItemsOnOuterWheel.Count; i++)
            {
                var fsMode = dto.ItemsOnOuterWheel[i].BonusReward.FsMode;
                builder.State.ChangeState($"wheelOuter_{i}", $"fsMode_{fsMode}", false);
            }
            if (dto.State == MiniGameStartState.LoadedState)
            {
                builder.Group.Series()
                    .Rotation.RotateByAngleWithDuration("wheel_1", dto.OuterWheelAngle, 0)
                    .Rotation.RotateByAngleWithDuration("wheel_0", dto.InnerWheelAngle, 0)
                    .Button.SetTouchable("btn_start", false)
                    .State.ChangeState("btn_start", "dis", false).Group.End()
                    .State.WaitState("game", "play")
                    .General.Delay(200);
            }
            else
            {
                builder.Group.Parallel(ParallelType.All)
                    .State.WaitState("game", "show")
                    .Sound.PlaySound("intro_sound", false)
                    .Group.End()
                .State.WaitState("game", "play");
            }
            
            return builder.Build();
        }

        /// <summary>
        /// Overridable formatting hook; the base version uses the same simple digit-range formatter
        /// as the inner wheel labels.
        /// </summary>
        protected virtual string GetFormattedOuterWheelValue(double value)
        {
            return _simpleDigitRangeFormatter.Format(value);
        }
    }
}
