/*
 * Builds the animation sequences for the free-spins wheel bonus. Start and restore both show the
 * same preview. A click spins the wheels. A click response stops them on the sectors chosen by the
 * server, shows the win, and then either ends the game or enables the start button again. Two
 * fields carry state between calls: _bonusStartDto is set by each preview and cleared at the end
 * of every click response, while _lastPreviewStartDto keeps the most recent preview. The round 0
 * extra-spins path reads _bonusStartDto.FreeSpinAmount, so a preview must be built after the
 * previous response.
 */
using Linq.Extras;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.WheelFreeSpins.BonusGameContainer.Models;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Builders
{
    public class FreeSpinsWheelBonusActionBuilder : IMinigameActionBuilder<FreeSpinsWheelBonusStartModel, FreeSpinsWheelBonusClickModel>
    {
        /// <summary>
        /// When true, and the response has an external sector, the matching wheel_wild_ state is
        /// shown.
        /// </summary>
        private readonly bool _isWithExternalWheelWinAnimation;
        /// <summary>
        /// Controls whether a click spins wheel_1 as well: that happens only while this is set and
        /// its RoundId is 0.
        /// </summary>
        private FreeSpinsWheelBonusStartModel _bonusStartDto;
        /// <summary>
        /// Never cleared, so a response can still read the inner wheel values after _bonusStartDto
        /// has been reset.
        /// </summary>
        private FreeSpinsWheelBonusStartModel _lastPreviewStartDto;

        public FreeSpinsWheelBonusActionBuilder(bool isWithExternalWheelWinAnimation)
        {
            _isWithExternalWheelWinAnimation = isWithExternalWheelWinAnimation;
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
                                                          IActionFactoryContainer actionFactoryContainer)
        {
            var animation = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer);
            animation.State.ChangeState("btn_start", "dis");
            animation.State.ChangeState("bg_sound", "default");
            animation.State.ChangeState("sound_ticker", "play");
            // The outer wheel spins only in round 0. In later rounds it stays at the angle the
            // preview set. After a response clears _bonusStartDto, a click spins only wheel_0.
            if (_bonusStartDto != null && _bonusStartDto.RoundId == 0)
                animation.Wheel.Start("wheel_1");
            animation.Wheel.Start("wheel_0");
            return animation.Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(FreeSpinsWheelBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var animation = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            // The outer parallel group stops both wheels at once, each in its own series. One
            // series stops wheel_1 and plays its sound, in round 0 only. The other stops wheel_0,
            // resets the ticker and plays its stop sound.
            animation.Group.Parallel();
            animation.Group.Series();
            if (dto.RoundId == 0)
            {
                animation.Wheel.Stop("wheel_1", dto.ExternalWheelSectorId);

                animation.Sound.PlaySound("wheel_1_stop_sound", false);
            }
            animation.Group.End();
            animation.Group.Series();
            animation.Wheel.Stop("wheel_0", dto.InnerWheelSectorId);

            animation.State.ChangeState("sound_ticker", "default");
            animation.Sound.PlaySound("wheel_0_stop_sound", false);
            animation.Group.End();
            animation.Group.End();

            // The button stays disabled while the win is shown; it is enabled again only on the
            // not-over path below.
            animation.State.ChangeState("btn_start", "dis");

            // With no active game fields the first inner wheel value is shown; otherwise the text
            // is the count of fields, e.g. fields {2,5,7} show "3". This reads the start model of
            // the last start or restore, which is kept across click responses.
            var winText = dto.RewardDataDto.GameFields.IsNullOrEmpty() ? _lastPreviewStartDto.ValuesOnInnerWheel[0] : dto.RewardDataDto.GameFields.Length.ToString();
            animation.Text.ChangeText("winTxt", winText);
            animation.Sound.PlaySound("win_sector_sound", false);
            // -1 is the data builder's value when no external item was selected, so in that case
            // no wild state is shown.
            if (_isWithExternalWheelWinAnimation && dto.ExternalWheelSectorId != -1)
                animation.State.ChangeState($"wheel_wild_{dto.ExternalWheelSectorId}", "show");

            // Round 0 when the game is not over plays the extra-spins path. It relabels the inner
            // sector the wheel stopped on, then runs two things in parallel: it hides the
            // free-spins background, and it counts txt_freeSpins up over 1000 ms from the
            // preview's amount to the reward's total.
            if (dto.RoundId == 0 && !dto.IsGameOver)
            {
                animation.State.WaitState("winAnim", "extra_spins_anim");
                animation.State.ChangeState("special_sector_type", "reel_games_txt");
                animation.Text.ChangeText($"wheel_txt_{dto.InnerWheelSectorId}", "4");
                animation.State.WaitState("winAnim", "extra_spins_fly");

                animation.State.ChangeState("winAnim", "default");

                animation.Group.Parallel();
                animation.Group.Series();
                animation.State.WaitState("free_spins_bg_anim", "anim");
                animation.State.ChangeState("free_spins_bg_anim", "hide");
                animation.Group.End();
                animation.Group.Series();
                animation.State.WaitState("free_spins_txt_anim", "anim_0");
                animation.State.ChangeState("free_spins_txt_anim", "increase");
                // int.Parse needs the preview's FreeSpinAmount to be a plain integer string; in
                // round 0 the data builder fills it with the first reward's amount.
                animation.Text.AnimateTextProgress("txt_freeSpins", int.Parse(_bonusStartDto.FreeSpinAmount),
                                                   dto.RewardDataDto.FreeSpins, 1000,
                                                   new SimpleDigitRangeFormatter(), updateOnEnd: false);
                animation.State.WaitState("free_spins_txt_anim", "anim_1");
                animation.State.ChangeState("free_spins_txt_anim", "static");
                animation.Group.End();
                animation.Group.End();
            }
            else
            {
                animation.State.WaitState("winAnim", "reel_games_anim");
            }

            // Runs on both paths. In round 0 winAnim was already set to default once, before the
            // parallel group.
            animation.State.ChangeState("winAnim", "default");

            // When the game is over, the reward data is dispatched as BonusGameFreeSpinsGiven
            // after a 2000 ms pause, and the game is hidden. Otherwise the background sound
            // resumes and the start button becomes touchable again.
            if (dto.IsGameOver)
            {
                animation.General.Delay(2000);
                animation.Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.RewardDataDto);
                animation.State.ChangeState("game", "hide");

            }
            else
            {
                animation.State.ChangeState("bg_sound", "play");

                animation.Button.SetTouchable("btn_start", true);
                animation.State.ChangeState("btn_start", "up");
            }

            // This runs after the response steps are queued. Until the next preview, clicks spin
            // only wheel_0.
            _bonusStartDto = null;

            return animation.Build();
        }

        /// <summary>
        /// Identical to BuildStartAnimation. Both go through ShowGamePreview, so an override there
        /// changes both.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(FreeSpinsWheelBonusStartModel dto,
                                                            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = ShowGamePreview(dto, actionFactoryContainer);
            return Build(animation);
        }

        public AbstractIntervalAction BuildStartAnimation(FreeSpinsWheelBonusStartModel dto,
                                                          IActionFactoryContainer actionFactoryContainer)
        {
            var animation = ShowGamePreview(dto, actionFactoryContainer);
            return Build(animation);
        }

        /// <summary>
        /// Virtual so subclasses can add steps before the animation is built. It stores dto in both
        /// state fields.
        /// </summary>
        protected virtual IAnimationBuilder ShowGamePreview(FreeSpinsWheelBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            _bonusStartDto = dto;
            _lastPreviewStartDto = dto;

            var animation = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

            animation.Text.ChangeText("txt_freeSpins", dto.FreeSpinAmount);
            // Fills wheel_txt_0 upward, one label per value; for example, three values fill
            // wheel_txt_0 to wheel_txt_2.
            for (int i = 0; i < dto.ValuesOnInnerWheel.Length; ++i)
                animation.Text.ChangeText($"wheel_txt_{i}", dto.ValuesOnInnerWheel[i]);

            animation.Sound.PlaySound("intro_voiceover_sound", false);
            animation.State.ChangeState("bg_sound", "play");
            // Round 0 waits for the show state. Later rounds mark sectors as reel games and set
            // wheel_1 at once (duration 0) to the angle from the start model.
            if (dto.RoundId == 0)
            {
                animation.State.WaitState("game", "show");
            }
            else
            {
                animation.State.ChangeState("special_sector_type", "reel_games_txt");
                animation.Rotation.RotateByAngleWithDuration("wheel_1", dto.ExternalWheelAngle, 0);
            }

            animation.State.ChangeState("game", "play");
            return animation;
        }

        protected AbstractIntervalAction Build(IAnimationBuilder animation)
        {
            return animation.Build();
        }
    }
}
