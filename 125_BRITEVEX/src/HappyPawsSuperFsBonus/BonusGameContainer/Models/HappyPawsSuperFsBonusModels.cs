/*
 * Holds the free-spins bonus input processor and its two models. The processor enables the start
 * button and completes with index 0 on a click or -1 on cancellation. The start model carries the
 * round, count and bets read from the preview, and the click model carries the reward DTO that the
 * click response dispatches.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer.Models {
    public class HappyPawsSuperFsBonusInputProcessor : IInputProcessor<HappyPawsSuperFsBonusStartModel, HappyPawsSuperFsBonusClickModel> {
        public System.Threading.Tasks.Task<UserActionResult> WaitForUserInput(
            AnimationBuilder.Contracts.ResourceProvider.IResourceProvider resourceProvider, HappyPawsSuperFsBonusStartModel bonusStartModel,
            HappyPawsSuperFsBonusClickModel bonusClickModel, System.Threading.CancellationToken token) {
            var tsk = new System.Threading.Tasks.TaskCompletionSource<UserActionResult>();
            var button = resourceProvider.GetObjectById<Monosyne.Scene.V3.Widgets.ButtonNode>(HappyPawsSuperFsBonusConstants.ButtonId);

            // Declared first so the handler can unsubscribe itself.
            System.Action subscribeAction = default(System.Action);
            subscribeAction = () => {
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                // TrySetResult ignores a second completion attempt instead of throwing. Either
                // path disables the button and removes the handler.
                tsk.TrySetResult(new UserActionResult(0, UserActionType.Canceled));
            };
            button.Clicked += subscribeAction;
            button.Disabled = false;

            var registration = token.Register(() => {
                button.Clicked -= subscribeAction;
                button.Disabled = true;
                tsk.TrySetResult(new UserActionResult(-1, UserActionType.Canceled));
            });
            // Disposing the registration after completion stops a later cancellation from touching
            // the button again.
            return tsk.Task.ContinueWith(task => {
                registration.Dispose();
                return task.Result;
            });
        }
    }

    /// <summary>
    /// The data builder creates this model in the End state.
    /// </summary>
    public class HappyPawsSuperFsBonusClickModel : MiniGameClickModel {
        public readonly BonusFreeSpinsRewardDataDto FreeSpinsRewardDataDto;

        public HappyPawsSuperFsBonusClickModel(MiniGameClickState state, BonusFreeSpinsRewardDataDto freeSpinsRewardDataDto) : base(state) {
            FreeSpinsRewardDataDto = freeSpinsRewardDataDto;
        }
    }

    /// <summary>
    /// RoundId selects the page state and text, and FreeSpinsCount and TotalBetValue fill the
    /// popup's texts. BetValue only passes on to the reward DTO.
    /// </summary>
    public class HappyPawsSuperFsBonusStartModel : MiniGameStartModel {
        public readonly int RoundId;
        public readonly int FreeSpinsCount;
        public readonly double BetValue;
        public readonly double TotalBetValue;

        public HappyPawsSuperFsBonusStartModel(MiniGameStartState state, int roundId, int freeSpinsCount, double betValue, double totalBetValue)
            : base(state) {
            RoundId = roundId;
            FreeSpinsCount = freeSpinsCount;
            BetValue = betValue;
            TotalBetValue = totalBetValue;
        }
    }
}
