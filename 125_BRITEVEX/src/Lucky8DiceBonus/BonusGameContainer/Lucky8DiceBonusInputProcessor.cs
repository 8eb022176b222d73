/*
 * Waits for the player's pick through the one-click input processor, but skips the wait when the
 * current level is PlayAgain.
 */
namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer
{
    using System.Threading;
    using System.Threading.Tasks;
    using AnimationBuilder.Contracts.ResourceProvider;
    using Dto;
    using MinigameCore.Dto;
    using MinigameCore.Implementation;

    public class Lucky8DiceBonusInputProcessor : MiniGameOneClickInputProcessor<Lucky8DiceBonusStartModel, Lucky8DiceBonusClickModel>
    {
        /// <summary>
        /// The defaults give the gameplay button pattern item_{0}, the root object id and the
        /// interact button pattern interact_item_{0}, and all three are passed to the base class.
        /// </summary>
        public Lucky8DiceBonusInputProcessor(
            string buttonGamePlayIdPattern = "item_{0}",
            string rootObjectId = Lucky8DiceBonusGameConstants.RootId,
            string buttonInteractIdPattern = "interact_item_{0}")
            : base(buttonGamePlayIdPattern, rootObjectId, buttonInteractIdPattern)
        {
        }

        public override Task<UserActionResult> WaitForUserInput(
            IResourceProvider resourceProvider,
            Lucky8DiceBonusStartModel startModel,
            Lucky8DiceBonusClickModel clickModel,
            CancellationToken token)
        {
            // Before the first click the start model decides; after it, the click model decides.
            // Because && binds tighter than ||, each side of the condition pairs one model with
            // one null check. In PlayAgain the method returns a completed task holding a
            // UserActionResult of 0 and reads no input.
            if (startModel.BonusModelData.Lucky8DiceBonusLevelType == Lucky8DiceBonusLevelType.PlayAgain && clickModel == null ||
                clickModel != null && clickModel.BonusModelData.Lucky8DiceBonusLevelType == Lucky8DiceBonusLevelType.PlayAgain)
            {
                var tcs = new TaskCompletionSource<UserActionResult>();
                tcs.SetResult(new UserActionResult(0));

                return tcs.Task;
            }

            return base.WaitForUserInput(resourceProvider, startModel, clickModel, token);
        }
    }
}
