/*
 * Builds the animation sequences for the prize-wheel bonus from the models that the data builder
 * produces. Preview and restore share ShowGamePreview, which writes the sector labels and button
 * amounts and stores the grab and spin values in fields. BuildClickAnimation stores the player's
 * choice, and BuildClickResponseAnimation reads it back, so it must be called after
 * BuildClickAnimation. The response animation also falls back to the grab value that the preview
 * stored, so a preview or restore has to come first as well. A choice of 1 (spin) runs the wheel.
 * Any other choice goes straight to the end popup with the grab amount.
 */
namespace BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Builders
{
    using System;
    using System.Linq;
    using BonusGame.Common;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.Builders;
    using BRITEVEX.AnimationBuilder.Implementation.Builders;
    using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
    using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Dto;
    using BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Model;
    using BRITEVEX.TextValueFormatter.Implementation.Container;
    using XLog;

    public class SweetToothPrizeWheelBonusActionBuilder : IMinigameActionBuilder<SweetToothPrizeWheelBonusStartModel, SweetToothPrizeWheelBonusClickModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SweetToothPrizeWheelBonusActionBuilder));
        private readonly RangeFormatContainer _rangeFormatContainer = new ShortRangeFormatContainer();
        /// <summary>
        /// Set by BuildClickAnimation and read by BuildClickResponseAnimation to decide whether the
        /// wheel was spun.
        /// </summary>
        private UserActionResult _userChoice;

        /// <summary>
        /// Set in ShowGamePreview. It is the popup amount unless the player spins, which replaces
        /// it with the sector's value.
        /// </summary>
        private double _grabButtonValue;
        private double _spinButtonValue;

        public AbstractIntervalAction BuildStartAnimation(SweetToothPrizeWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        //feature restore
        public AbstractIntervalAction BuildRestoreAnimation(SweetToothPrizeWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        /// <summary>
        /// The wheel start and spin sound run only for choice 1. For every choice, the shadow wait
        /// and the hiding of the buttons, intro box and middle elements then run together as a
        /// single step.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            var parallelAnimationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            
            _userChoice = userChoice;

            if (userChoice.UserChoose == 1)
            {
                animationBuilder.Wheel.Start(SweetToothPrizeWheelConstants.Wheel);
                
                animationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.SoundSpin, "sound");
            }
            
            parallelAnimationBuilder.State.WaitState(SweetToothPrizeWheelConstants.Shadow, "default");
            parallelAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.SpinButton, "hide");
            parallelAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.GrabButton, "hide");
            parallelAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.IntroBox, "hide");
            parallelAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.MiddleElements, "hideOr");
            
            // The parallel group is nested into the series, so it starts only after the wheel
            // start and spin sound steps.
            animationBuilder.General.Custom(parallelAnimationBuilder.Build());

            return animationBuilder.Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(SweetToothPrizeWheelBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            
            var popupDisplayValue = _grabButtonValue;

            if (_userChoice.UserChoose == 1)
            {
                // The wheel stop runs alongside a fixed 8000 ms delay followed by waiting for the
                // spin sound's wheelStop state, so the step lasts at least that long. Sector 8
                // stops at wheel index 0, for example SectorId 8 gives 0 and SectorId 3 gives 3,
                // which keeps indices within the eight-sector wheel.
                animationBuilder.Group.Parallel()
                                .Wheel.Stop(SweetToothPrizeWheelConstants.Wheel, dto.BonusSectorInfo.SectorId == 8 ? 0 : dto.BonusSectorInfo.SectorId)
                                .Group.Series()
                                .General.Delay(8000)
                                .State.WaitState(SweetToothPrizeWheelConstants.SoundSpin, "wheelStop")
                                .Group.End()
                                .Group.End();

                // Only the win-all sector (sector 8 in the data builder) plays the extra sound
                // before the arrow animation.
                if (dto.BonusSectorInfo.IsWinAll)
                {
                    animationBuilder.State.WaitState(SweetToothPrizeWheelConstants.SoundWinAll, "WinAllSound");
                }
                
                animationBuilder.State.WaitState(SweetToothPrizeWheelConstants.Arrow, "win");
                animationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.Arrow, "default");

                // A spin shows the landed sector's value, which is seed times that sector's
                // multiplier, in place of the grab amount.
                popupDisplayValue = dto.BonusSectorInfo.SpinButtonValue;
            }
            
            // The event carries a fresh, empty BonusGameData together with only the amount to
            // display.
            var responseData = new BonusGameWinDataDto(new global::BonusGame.Api.Model.Dto.BonusGameData(), popupDisplayValue);
            animationBuilder.Event.DispatchEvent("BonusGameFinishedWithPrize", responseData);
            
            Log.Info($"BuildClickResponseAnimation popupDisplayValue = {popupDisplayValue}, popupDisplayValueText = {popupDisplayValue.ToCommaSeparatedStringWithFractional()}");
            // The popup text uses comma-separated formatting with the fraction, not the short
            // range format used on the wheel.
            animationBuilder.Text.ChangeText(SweetToothPrizeWheelConstants.TotalWinTxtId, popupDisplayValue.ToCommaSeparatedStringWithFractional());
            
            // The popup stays open until the back button is clicked. The coin grab launch event is
            // dispatched only after the popup has played its hide state and been reset to default.
            animationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.EndPopup, "show");
            animationBuilder.Button.WaitForClick(SweetToothPrizeWheelConstants.BackToGameButtonId);
            animationBuilder.State.WaitState(SweetToothPrizeWheelConstants.EndPopup, "hide");
            animationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.EndPopup, "default");
            animationBuilder.Event.DispatchEvent(SweetToothPrizeWheelConstants.LaunchCoinGrabEvent, null);
            
            return animationBuilder.Build();
        }
        
        /// <summary>
        /// Random.Next(4) returns 0 to 3, so the state is one of VO_0 to VO_3, and the series waits
        /// until that voice line's state finishes.
        /// </summary>
        private void AddRandomVoiceOver(IAnimationBuilder animationBuilder)
        {
            var voiceIndex = new Random().Next(SweetToothPrizeWheelConstants.SoundVoiceOverWheelStateCount);
            var state = string.Format(SweetToothPrizeWheelConstants.SoundVoiceOverWheelStateTemplate, voiceIndex);
            
            animationBuilder.State.WaitState(SweetToothPrizeWheelConstants.SoundVoiceOverWheel, state);
        }

        /// <summary>
        /// The main series stops the background sound, fills the sector and button texts, waits for
        /// the main game state, plays a voice line, and runs the mini-game start and intro
        /// together. It then holds both in static states. In the last step, the flame and shadow
        /// states run in parallel with a nested series that waits 300 ms before starting both
        /// buttons together.
        /// </summary>
        private AbstractIntervalAction ShowGamePreview(SweetToothPrizeWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var mainAnimationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var miniGameAnimationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            var middleElementsAnimationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            var buttonsAnimationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var additionalAnimationBuilder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            
            mainAnimationBuilder.Event.DispatchEvent(BackgroundSoundConstants.ForceStopSound, string.Empty);

            foreach (var item in dto.Sectors)
            {
                var sectorId = item.SectorId.ToString();
                // Sector 8 writes to item_txt_0, matching the stop index that
                // BuildClickResponseAnimation uses.
                if (item.SectorId == 8)
                {
                    sectorId = "0";
                }

                var sectorObjectId = string.Format(SweetToothPrizeWheelConstants.WheelSectorTextTemplate, sectorId);

                // ValueToDisplay is a numeric string written by the data builder and is parsed
                // back to a double for formatting.
                var sectorTextValue = _rangeFormatContainer.Format(Convert.ToDouble(item.ValueToDisplay)) ?? "";

                Log.Info($"ShowGamePreview sectorTextObjectId = {sectorObjectId}, valueToDisplay = {item.ValueToDisplay}, sectorTextValue = {sectorTextValue}");

                mainAnimationBuilder.Text.ChangeText(sectorObjectId, sectorTextValue);
            }

            // First throws if no sector is marked win-all, so the start model must contain sector
            // 8.
            var winAllItem = dto.Sectors.First(x => x.IsWinAll);

            // The data builder gives every sector the same grab value (seed times the average
            // multiplier), so the first sector serves. The list must not be empty.
            _grabButtonValue = dto.Sectors[0].GrabButtonValue;
            _spinButtonValue = winAllItem.SpinButtonValue;
            
            mainAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.SoundBg, "low_sound");
            
            mainAnimationBuilder.Text.ChangeText(SweetToothPrizeWheelConstants.GrabButtonText, _rangeFormatContainer.Format(_grabButtonValue));
            mainAnimationBuilder.Text.ChangeText(SweetToothPrizeWheelConstants.SpinButtonText, _rangeFormatContainer.Format(_spinButtonValue));

            mainAnimationBuilder.State.WaitState(SweetToothPrizeWheelConstants.Main, "game");

            AddRandomVoiceOver(mainAnimationBuilder);
            
            mainAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.SoundBg, "sound");

            miniGameAnimationBuilder.State.WaitState(SweetToothPrizeWheelConstants.MiniGame, "start");
            miniGameAnimationBuilder.State.WaitState(SweetToothPrizeWheelConstants.IntroBox, "showIntro"); 

            mainAnimationBuilder.General.Custom(miniGameAnimationBuilder.Build());
            mainAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.MiniGame, "static");
            mainAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.IntroBox, "static");

            middleElementsAnimationBuilder.State.WaitState(SweetToothPrizeWheelConstants.MiddleElements, "showFlame");
            middleElementsAnimationBuilder.State.WaitState(SweetToothPrizeWheelConstants.Shadow, "showShadow");
            
            buttonsAnimationBuilder.General.Delay(300);
            additionalAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.SpinButton, "start");
            additionalAnimationBuilder.State.ChangeState(SweetToothPrizeWheelConstants.GrabButton, "start");

            buttonsAnimationBuilder.General.Custom(additionalAnimationBuilder.Build());

            middleElementsAnimationBuilder.General.Custom(buttonsAnimationBuilder.Build());
            
            mainAnimationBuilder.General.Custom(middleElementsAnimationBuilder.Build());

            return mainAnimationBuilder.Build();
        }
    }
}
