/*
 * Waits for one tap on the bonus screen and reports which control it was. WaitForUserInput enables
 * the spin button and hooks one touch handler onto the spin, close and info buttons. It returns a
 * task that completes on the first release on any of them, or with id -1 when the token is
 * cancelled. Either path unhooks all three buttons and disables the spin button, and the task
 * completes only once.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.NotreDameBonus.BonusGameContainer.Models;
using XLog;

namespace BRITEVEX.NotreDameBonus.BonusGameContainer
{
    public class NotreDameBonusInputProcessor : IInputProcessor<NotreDameBonusStartModel, NotreDameBonusClickModel>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("NotreDameBonusInputProcessor");

        public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, NotreDameBonusStartModel startModel,
            NotreDameBonusClickModel clickModel, CancellationToken token)
        {
            var buttonSpin = resourceProvider.GetObjectById<WidgetNode>(NotreDameBonusConstants.ButtonSpin);
            var mainPlate = resourceProvider.GetObjectById<Monosyne.Scene.V3.ControlNode>(NotreDameBonusConstants.BonusMainElement);
            // The close and info buttons are found under the root element by their scene ids, not
            // through the resource mapping.
            var closeButton = mainPlate.BfSearch<WidgetNode>("btn_close");
            var infoButton = mainPlate.BfSearch<WidgetNode>("btn_moreInfo");
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            
            Log.Info(LogCategory.Machine, "Waiting for user input begins.");
            // Cancelling resolves the task with id -1. A cancel arriving after a tap leaves the
            // tap's result in place.
            var cancellationTokenRegistration = token.Register(() =>
            {
                buttonSpin.TouchEvent -= OnTouchEvent;
                buttonSpin.Disabled = true;
                closeButton.TouchEvent -= OnTouchEvent;
                infoButton.TouchEvent -= OnTouchEvent;
                buttonSpin.PostStateMachineEvent("dis");
                taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.None));
            });
            // Once the task completes, the continuation logs the result and disposes the
            // cancellation registration, so a later cancel no longer runs the cleanup.
            var userInputTask = taskCompletionSource.Task.ContinueWith(task =>
            {
                Log.Info(LogCategory.Machine, $"Task of waiting for user input has completed with result: {task.Result}");
                cancellationTokenRegistration.Dispose();
                return task.Result;
            });

            // A local function can be used before its declaration, and each -= removes the
            // subscription because delegates made from the same local function and closure compare
            // equal.
            void OnTouchEvent(WidgetNode selectedButton, Monosyne.Events.AbstractTouchEvent touchEvent)
            {
                // Only the release completes the wait; other touch events are ignored and the
                // handlers stay attached.
                if (touchEvent is Monosyne.Events.UpEvent)
                {
                    buttonSpin.TouchEvent -= OnTouchEvent;
                    buttonSpin.Disabled = true;

                    closeButton.TouchEvent -= OnTouchEvent;
                    infoButton.TouchEvent -= OnTouchEvent;

                    UserActionResult result;
                    // Info and close both report MoreBtnTap and differ only by id, 0 for info and
                    // 1 for close; the spin button, or any other id, yields Play with id 0.
                    switch (selectedButton.Id)
                    {
                        case "btn_moreInfo":
                            result = new UserActionResult(0, UserActionType.MoreBtnTap);
                            break;
                        case "btn_close":
                            result = new UserActionResult(1, UserActionType.MoreBtnTap);
                            break;
                        default:
                            result = new UserActionResult(0, UserActionType.Play);
                            break;
                    }

                    buttonSpin.PostStateMachineEvent("dis");
                    taskCompletionSource.TrySetResult(result);
                }
            }

            // Subscribing last means no tap can arrive before the completion source and the
            // cancellation hook exist.
            buttonSpin.TouchEvent += OnTouchEvent;
            buttonSpin.Disabled = false;
            buttonSpin.PostStateMachineEvent("up");

            closeButton.TouchEvent += OnTouchEvent;
            infoButton.TouchEvent += OnTouchEvent;

            return userInputTask;
        }
    }
}
