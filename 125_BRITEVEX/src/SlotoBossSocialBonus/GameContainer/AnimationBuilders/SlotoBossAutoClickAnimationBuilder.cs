/*
 * Drives the auto-click button ("item_28"): it shows the pressed state when the user's choice is
 * 28, and after each server response it sets the button state and whether it can be touched from
 * the picker flags and auto-pick.
 */
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public class SlotoBossAutoClickAnimationBuilder
    {
        public void BuildClickAnimation(UserActionResult userResult, IAnimationBuilder builder)
        {
            // Only a choice value of 28 counts as pressing this button; other values leave it
            // untouched.
            if (userResult.UserChoose == 28)
            {
                builder.State.ChangeState(Objects.AutoClickBtn, States.BtnDownState, false);
            }
        }

        public void BuildResponseAnimation(SlotoBossData data, IAnimationBuilder builder)
        {
            var state = GetState(data);

            builder.State.ChangeState(Objects.AutoClickBtn, state, false);
            // Touchable needs auto-pick off and the current player being the next picker; a
            // current picker who is not next sees "up" or "dim" but cannot tap it.
            builder.Button.SetTouchable(Objects.AutoClickBtn, !data.IsAutoPick && data.IsCurrentPlayerNextPicker);
        }

        /// <summary>
        /// For example, next picker with auto-pick on gives "dim", with it off gives "up", and a
        /// player who is neither current nor next picker gets "disabled".
        /// </summary>
        private static string GetState(SlotoBossData data) =>
            (data.IsCurrentPlayerNextPicker || data.IsCurrentPlayerPicker)
                ? (data.IsAutoPick ? States.BtnActivatedState : States.BtnDefaultState)
                : States.BtnDisabledState;
        
        public static class Objects
        {
            public const string AutoClickBtn = "item_28";

            public static string[] GetAll()
            {
                return new[] {AutoClickBtn};
            }
        }
        
        private static class States
        {
            public const string BtnDownState = "down";
            public const string BtnActivatedState = "dim";
            public const string BtnDefaultState = "up";
            public const string BtnDisabledState = "disabled";
        }
    }
}
