/*
 * Builds the animation sequences for a two-wheel bonus game from server start and click data.
 * Start and restore both go through ShowGamePreview, which writes each sector's formatted amount
 * onto the wheel texts and locks the spin button. It then fades in the game and background sound
 * in parallel and unlocks the button. A click starts both wheels spinning with a random
 * voice-over. The click response stops each wheel at the server's winning sector shifted by a
 * fixed offset, then shows the golden end popup when both winning sectors are golden and the
 * simple one otherwise, waiting for the back-button click before dispatching the prize events.
 */
using System;
using BonusGame.Api.Model.Dto;
using LucyCruiseBonusWheel.Models;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.AnimationBuilder.Implementation.Builders.Actions;
using Monosyne.AnimationBuilder.Implementation.Builders.Actions.Target;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.ModelV2;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace LucyCruiseBonusWheel.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;
    using TypeExtensions = Monosyne.Ext.TypeExtensions;

    public class LucyCruiseBonusWheelActionBuilder : IMinigameActionBuilder<MiniGameStartV2Model<LucyCruiseBonusWheelStartDto>, MiniGameClickV2Model<LucyCruiseBonusWheelStartDto, LucyCruiseBonusWheelClickDto>>
    {
        private readonly BonusGameData _bonusGameData;
        /// <summary>
        /// Formats sector amounts for the wheel texts; it is built here as a
        /// ShortRangeFormatContainer, not passed in.
        /// </summary>
        private readonly RangeFormatContainer _rangeFormatContainer;

        public LucyCruiseBonusWheelActionBuilder(
            BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
            _rangeFormatContainer = new ShortRangeFormatContainer();
        }

        public AbstractIntervalAction BuildStartAnimation(MiniGameStartV2Model<LucyCruiseBonusWheelStartDto> dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(MiniGameStartV2Model<LucyCruiseBonusWheelStartDto> dto, IActionFactoryContainer actionFactoryContainer)
        {
            // Restoring replays the same preview as a fresh start; only the start model is used,
            // so no click result is rebuilt here.
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The idle FX goes back to default before spinning, so it does not run alongside the
            // spin FX.
            animation.State.ChangeState(LucyCruiseBonusWheelConstants.IdleWheelFX, "default");
            AddRandomVoiceOver(animation);
            // The outer wheel starts first, then the spin FX state is awaited in parallel with the
            // outer click sound; only when that group ends does the inner wheel start with its own
            // click sound.
            animation.Wheel.Start(LucyCruiseBonusWheelConstants.OuterWheel)
                .Group.Parallel().State.WaitState(LucyCruiseBonusWheelConstants.SpinWheelFX, LucyCruiseBonusWheelConstants.WheelFXShowSpinState).Sound.PlaySound(LucyCruiseBonusWheelConstants.OuterWheelClick).Group.End().Wheel.Start(LucyCruiseBonusWheelConstants.InnerWheel).Sound.PlaySound(LucyCruiseBonusWheelConstants.InnerWheelClick);

            return animation.Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(MiniGameClickV2Model<LucyCruiseBonusWheelStartDto, LucyCruiseBonusWheelClickDto> clickModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // The stop sector is (offset + server sector) mod 8. For example, winSectors[0] = 7
            // gives (2 + 7) % 8 = 1, so the visual index differs from the server's. winSectors
            // needs at least two entries: outer, then inner.
            animation.Wheel.Stop(LucyCruiseBonusWheelConstants.OuterWheel, (LucyCruiseBonusWheelConstants.OuterWheelSectorOffset + clickModel.PlayDto.winSectors[0]) % LucyCruiseBonusWheelConstants.WheelSectorCount).Sound.PlaySound(LucyCruiseBonusWheelConstants.OuterWheelStop);
            // The spin FX is reset between the outer and inner stops.
            animation.State.ChangeState(LucyCruiseBonusWheelConstants.SpinWheelFX, "default");
            animation.Wheel.Stop(LucyCruiseBonusWheelConstants.InnerWheel, (LucyCruiseBonusWheelConstants.InnerWheelSectorOffset + clickModel.PlayDto.winSectors[1]) % LucyCruiseBonusWheelConstants.WheelSectorCount).Sound.PlaySound(LucyCruiseBonusWheelConstants.InnerWheelStop);
            // The preview arrays are indexed by position: the outer sector is used raw and the
            // inner sector mod 8. So outer and inner must be in sector order, and the outer sector
            // must lie within the outer array.
            if (IsDoubleGoldenWedgeWin(clickModel.PreviewDto, clickModel.PlayDto.winSectors[0], clickModel.PlayDto.winSectors[1] % LucyCruiseBonusWheelConstants.WheelSectorCount))
            {
                EndDialogFlow(animation, clickModel.PlayDto.totalCoinsWin, clickModel.PlayDto.totalLucyCoinsWin, LucyCruiseBonusWheelConstants.GoldenEndPopup,
                LucyCruiseBonusWheelConstants.GoldenEndConfetti, LucyCruiseBonusWheelConstants.GoldenButtonBackToGame, LucyCruiseBonusWheelConstants.GoldenDialogCoinsTxt,
                LucyCruiseBonusWheelConstants.GoldenDialogLucyCoinsTxt, LucyCruiseBonusWheelConstants.EndGoldenPopupSound);
            }
            else
            {
                EndDialogFlow(animation, clickModel.PlayDto.totalCoinsWin, clickModel.PlayDto.totalLucyCoinsWin, LucyCruiseBonusWheelConstants.SimpleEndPopup,
                LucyCruiseBonusWheelConstants.SimpleEndConfetti, LucyCruiseBonusWheelConstants.SimpleButtonBackToGame, LucyCruiseBonusWheelConstants.SimpleDialogCoinsTxt,
                LucyCruiseBonusWheelConstants.SimpleDialogLucyCoinsTxt, LucyCruiseBonusWheelConstants.EndSimplePopupSound);
            }

            return animation.Build();
        }

        private void AddRandomVoiceOver(IAnimationBuilder animationBuilder)
        {
            // Next(3) yields 0, 1 or 2, giving voiceover_sound0 to voiceover_sound2, the same
            // range the resource mapping declares for this template.
            var randomVoiceOverSoundId = new Random().Next(LucyCruiseBonusWheelConstants.SoundVoiceOverWheelStateCount);
            var wheelVoiceOverSoundName = string.Format(LucyCruiseBonusWheelConstants.SpinWheelSoundTemplate, randomVoiceOverSoundId);
            animationBuilder.Sound.PlaySound(wheelVoiceOverSoundName);
        }

        private void EndDialogFlow(IAnimationBuilder animationBuilder, double coinsWin, int lucyCoinsWin, string popupId, string confettiId, string backButtonId,
            string coinsTxt, string lucyCoinsTxt, string popupSoundId)
        {
            // The win data is built up front and only sent with the prize event at the end of the
            // flow.
            var winDataDto = new BonusGameWinDataDto(_bonusGameData, coinsWin);

            // Coins use plain double ToString, which depends on the current culture. Lucy coins
            // get comma-separated formatting.
            animationBuilder.Text.ChangeText(coinsTxt, coinsWin.ToString());
            animationBuilder.Text.ChangeText(lucyCoinsTxt, TypeExtensions.ToCommaSeparatedStringWithFractional(lucyCoinsWin));
            animationBuilder.State.ChangeState(popupId, "show");
            animationBuilder.State.ChangeState(confettiId, "show");
            animationBuilder.Sound.PlaySound(popupSoundId);
            // The game is hidden while the popup is up.
            animationBuilder.State.ChangeState(LucyCruiseBonusWheelConstants.Game, "hide");
            // The sequence blocks here until the player taps the back button.
            animationBuilder.Button.WaitForClick(backButtonId);
            // Hiding the popup and fading out the background sound run together.
            animationBuilder.Group.Parallel()
                              .State.WaitState(popupId, "hide")
                              .State.ChangeState(LucyCruiseBonusWheelConstants.BackgroundSound, "fade_out")
                              .Group.End();
            // Event order is fixed: the prize event follows the popup returning to default, and
            // the currency event follows the confetti returning to default.
            animationBuilder.State.WaitState(popupId, "default");
            animationBuilder.Event.DispatchEvent("BonusGameFinishedWithPrize", winDataDto);
            animationBuilder.State.WaitState(confettiId, "default");
            animationBuilder.Event.DispatchEvent(LucyCruiseBonusWheelConstants.LucyCruiseInternalCurrencyWonEvent, lucyCoinsWin);
        }

        private bool IsDoubleGoldenWedgeWin(LucyCruiseBonusWheelStartDto startModel, int outerWheelWinningSector, int innerWheelWinningSector)
        {
            // Both sectors must be golden; one golden sector alone leads to the simple popup.
            return startModel.outer[outerWheelWinningSector].golden && startModel.inner[innerWheelWinningSector].golden;
        }

        private AbstractIntervalAction ShowGamePreview(MiniGameStartV2Model<LucyCruiseBonusWheelStartDto> startModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The parallel builder is filled separately and inserted into the series as one custom
            // step, so its three state steps run together.
            var blendedAnimations = AnimationBuilder.CreateParallel(actionFactoryContainer);

            animation.Sound.PlaySound(LucyCruiseBonusWheelConstants.IntroVoiceoverSound);
            animation.Event.DispatchEvent(BackgroundSoundConstants.ForceStopSound, string.Empty);
            // The spin button stays untouchable until the whole preview has played, and is
            // re-enabled as the last step.
            animation.Button.SetTouchable(LucyCruiseBonusWheelConstants.SpinButtonId, false);
            // Outer amounts are written first, then inner, as series steps before the fade-in.
            SetAmountsOnWheel(startModel.Dto.outer, animation, false);
            SetAmountsOnWheel(startModel.Dto.inner, animation, true);

            blendedAnimations.Group.Parallel().State.ChangeState(LucyCruiseBonusWheelConstants.BackgroundSound, "fade_in")
                .State.WaitState(LucyCruiseBonusWheelConstants.Game, "show")
                .State.ChangeState(LucyCruiseBonusWheelConstants.WheelSupport, LucyCruiseBonusWheelConstants.WheelSupportShowState).Group.End();
            animation.General.Custom(blendedAnimations.Build()).State.ChangeState(LucyCruiseBonusWheelConstants.IdleWheelFX, LucyCruiseBonusWheelConstants.WheelFXShowIdleState)
            .Button.SetTouchable(LucyCruiseBonusWheelConstants.SpinButtonId, true);

            return animation.Build();
        }

        private void SetAmountsOnWheel(LucyCruiseWheelInfo[] wheelInfo, IAnimationBuilder builder, bool isInnerWheel)
        {
            var template = isInnerWheel ? LucyCruiseBonusWheelConstants.InnerWheelTextTemplate : LucyCruiseBonusWheelConstants.OuterWheelTextTemplate;

            foreach (var info in wheelInfo)
            {
                // Inner ids are wrapped mod 8 and outer ids are used unchanged. For example, inner
                // id 9 writes wheel0_txt_1, while outer id 9 would target wheel1_txt_9, outside
                // the 0..7 range in the resource mapping.
                var index = isInnerWheel ? info.id % LucyCruiseBonusWheelConstants.WheelSectorCount : info.id;
                var txtId = string.Format(template, index.ToString());
                // A null from the formatter becomes an empty string, which blanks that sector
                // text.
                var amountStr = _rangeFormatContainer.Format(Convert.ToDouble(info.amount)) ?? string.Empty;
                builder.Text.ChangeText(txtId, amountStr);
            }
        }
    }
}
