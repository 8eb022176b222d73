/*
 * Builds the animation sequences for a two-wheel free-spins bonus: the preview shown on start or
 * restore, the spin played on click, and the stop-and-reward sequence played when the click result
 * arrives. ShowGamePreview stores the start model in _bonusStartDto, and both click methods read
 * it. So a start or restore must come before a click if round FirstRoundId is to spin the inner
 * wheel and the free-spin counter is to count up from its starting value.
 * BuildClickResponseAnimation clears the stored model at its end. Every Group.Series or
 * Group.Parallel call is closed by a matching Group.End before Build.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using static BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.GetMeAStoryMajorBonusConstants;

namespace BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Builders
{
    public class GetMeAStoryMajorBonusActionBuilder : IMinigameActionBuilder<GetMeAStoryMajorBonusStartModel, GetMeAStoryMajorBonusClickModel>
    {
        /// <summary>
        /// A single formatter instance, handed to AnimateTextProgress for the free-spin counter.
        /// </summary>
        private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();
        /// <summary>
        /// Start model from the latest start or restore; it is null before the first preview and
        /// after each click response, and while null the click animation skips the inner wheel.
        /// </summary>
        private GetMeAStoryMajorBonusStartModel _bonusStartDto;

        /// <summary>
        /// The start button is disabled and the button effect runs first. Then, in round
        /// FirstRoundId with a stored start model, the inner wheel gets a +2 then -2 rotation
        /// before Start, in parallel with the same kick in the opposite direction on the external
        /// wheel. In any other round only the external wheel spins.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer);
            builder.State.ChangeState(StartBtnId, DisState);

            builder.Group.Series();
            builder.State.WaitState(BtnFxId, PlayState);
            builder.Group.Parallel();

            // The null check covers a click with no start or restore before it, and a click after
            // a response has already cleared the model.
            if (_bonusStartDto != null && _bonusStartDto.RoundId == FirstRoundId)
            {
                builder.Group.Series();
                builder.Rotation.RotateByAngleWithDuration(InnerWheelId, 2, 300);
                builder.General.Delay(200);
                builder.Group.Parallel();
                builder.Rotation.RotateByAngleWithDuration(InnerWheelId, -2, 225);
                builder.Wheel.Start(InnerWheelId);

                builder.Group.End();
                builder.Group.End();
            }

            builder.Group.Series();
            builder.Rotation.RotateByAngleWithDuration(ExternalWheelId, -2, 300);
            builder.General.Delay(200);
            builder.Group.Parallel();
            builder.Rotation.RotateByAngleWithDuration(ExternalWheelId, 2, 225);
            builder.Wheel.Start(ExternalWheelId);

            builder.Group.End();
            builder.Group.End();

            builder.Group.End();
            builder.Group.End();
            // The background sound is added at the root level, after the nested groups close.
            builder.Sound.PlaySound(SoundBgId, false);

            return builder.Build();
        }

        /// <summary>
        /// Stops the wheels on the sectors chosen in dto and sets the wheel shadow. For a round
        /// FirstRoundId result that is not game over, it then counts up the free spins and waits on
        /// the outer wheel's first slot. On game over it waits, dispatches the reward and hides the
        /// game.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(GetMeAStoryMajorBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            builder.Group.Parallel();

            if (dto.RoundId == FirstRoundId)
            {
                builder.Group.Parallel();
                // The shadow background appears after a 4000 delay that runs in parallel with the
                // inner wheel stop.
                builder.Wheel.Stop(InnerWheelId, dto.InnerWheelSectorId);
                builder.Group.Series();
                builder.General.Delay(4000);
                builder.State.ChangeState(ShadowBgId, ShowState);
                builder.Group.End();
                builder.Group.End();
            }

            builder.Wheel.Stop(ExternalWheelId, dto.OuterWheelSectorId);
            builder.Group.End();
            builder.Group.Parallel();
            builder.Sound.PlaySound(SoundWheelStopId, false);
            builder.Sound.StopSound(SoundBgId);

            // Round FirstRoundId puts the shadow in ShowState; any other round uses Shadow1State.
            builder.State.ChangeState(ShadowWheelId, dto.RoundId == FirstRoundId ? ShowState : Shadow1State);
            builder.State.WaitState(WinShimerId, PlayState);

            builder.Group.End();

            if (dto.RoundId == FirstRoundId && dto.IsGameOver == false)
            {
                builder.Group.Parallel();
                builder.State.ChangeState(FlySpinsId, PlayState);
                builder.General.Delay(1500);
                builder.Group.End();

                builder.Group.Parallel();
                builder.State.ChangeState(FsTxtControlId, PlayState);
                // Counts from the start model's FreeSpinAmount, parsed as an integer, up to the
                // reward's FreeSpins. This reads _bonusStartDto, so it needs a start or restore
                // earlier in the same round.
                builder.Text.AnimateTextProgress(FsTxtId, int.Parse(_bonusStartDto.FreeSpinAmount), dto.RewardDataDto.FreeSpins, 1000, _simpleDigitRangeFormatter);
                builder.Sound.PlaySound(SoundIncrementId, false);

                builder.Group.End();

                builder.Group.Parallel();
                // GameFields holds four entries, so this waits for object wheel_anim_0 to reach
                // state win4.
                builder.State.WaitState(string.Format(OuterWheelTxtPattern, 0), string.Format(WinSectorPattern, GameFields.Length));
                builder.Sound.PlaySound(SoundAddFreeSpinsId, false);

                builder.Group.End();

                builder.State.WaitState(WinShimerSmallId, PlayState);
                builder.State.WaitState(ShadowWheelId, Shadow0State);
            }

            if (dto.IsGameOver)
            {
                builder.General.Delay(3000);
                // The event name is a literal string, and anything listening must use the same
                // text.
                builder.Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.RewardDataDto);
                builder.State.WaitState(RootControlId, HideState);
            }

            // Cleared so the next click animation skips the inner wheel until a new start or
            // restore stores a model.
            _bonusStartDto = null;
            return builder.Build();
        }

        public AbstractIntervalAction BuildRestoreAnimation(GetMeAStoryMajorBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildStartAnimation(GetMeAStoryMajorBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        /// <summary>
        /// Fills the wheel labels from dto, then plays the appear and shine sounds while showing
        /// the root control. Outer values go through int.Parse, so each must be a numeric string or
        /// it throws. A value up to GameFields.Length (4) sets both the label and a reelN state; a
        /// larger value shows 4 and leaves the state alone. Example: ValuesOnOuterWheel[2] = "3"
        /// sets the text of wheel_anim_2 to 3 and its state to reel3, while "7" only sets the text
        /// to 4.
        /// </summary>
        private AbstractIntervalAction ShowGamePreview(GetMeAStoryMajorBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            _bonusStartDto = dto;
            var winSectorId = GameFields.Length;

            var builder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);
            builder.Text.ChangeText(FsTxtId, dto.FreeSpinAmount);
            // Runs up to the longer of the two arrays; the index checks below skip whichever wheel
            // has no value at i.
            for (var i = 0; i < System.Math.Max(dto.ValuesOnInnerWheel.Length, dto.ValuesOnOuterWheel.Length); i++)
            {
                if (i < dto.ValuesOnInnerWheel.Length)
                {
                    builder.Text.ChangeText(string.Format(InnerWheelTxtPattern, i), string.Format(MultiplierPattern, dto.ValuesOnInnerWheel[i]));
                }

                if (i >= dto.ValuesOnOuterWheel.Length)
                {
                    continue;
                }

                var item = dto.ValuesOnOuterWheel[i];
                var isInvalidItemAmount = int.Parse(item) > winSectorId;

                if (isInvalidItemAmount == false)
                {
                    builder.Text.ChangeText(string.Format(OuterWheelTxtPattern, i), item);
                    builder.State.ChangeState(string.Format(OuterWheelTxtPattern, i), string.Format(OuterWheelReelPattern, item));
                }
                else
                {
                    builder.Text.ChangeText(string.Format(OuterWheelTxtPattern, i), winSectorId.ToString());
                }
            }

            // Round SecondRoundId sets up the end state of round one: static shadow, visible
            // background shadow, and the inner wheel turned to InnerWheelAngle with zero duration.
            if (dto.RoundId == SecondRoundId)
            {
                builder.State.ChangeState(ShadowWheelId, Shadow0StaticState);
                builder.State.ChangeState(ShadowBgId, ShowState);
                builder.Rotation.RotateByAngleWithDuration(InnerWheelId, dto.InnerWheelAngle, 0);
            }

            builder.Group.Parallel();
            builder.Group.Series();
            builder.Group.Parallel();
            builder.Sound.PlaySound(SoundWheelAppearId, false);
            // The delay uses SoundWheelAppearLenghtInMs, so the shine sound starts after the
            // appear sound.
            builder.General.Delay(SoundWheelAppearLenghtInMs);
            builder.Group.End();
            builder.Sound.PlaySound(SoundShineAppearId, false);
            builder.Group.End();
            builder.State.WaitState(RootControlId, ShowState);
            builder.Group.End();

            return builder.Build();
        }
    }
}
