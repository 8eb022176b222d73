/*
 * Waits for one tap on the quiz buttons and turns it into the action the controller acts on.
 * WaitForUserInput subscribes one shared handler to every interact button and completes on the
 * first touch-up or on cancellation. It then unsubscribes and passes the raw result through
 * GetActualUserChoice. That method keeps the last answer index between calls, so an answer tap
 * must come before the final-answer tap that sends it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Dto;

namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer
{
    public class WhoWantsToBeMillionaireInputProcessor : IInputProcessor<WhoWantsToBeMillionaireStartModel, WhoWantsToBeMillionaireClickModel>
    {
        /// <summary>
        /// Starts at 0, so a final-answer tap with no earlier answer tap sends answer 0.
        /// </summary>
        private int _actualUserChoice;

        public async Task<UserActionResult> WaitForUserInput(
            IResourceProvider resourceProvider,
            WhoWantsToBeMillionaireStartModel startModel,
            WhoWantsToBeMillionaireClickModel clickModel,
            CancellationToken token)
        {
            // A button's position in this array is the choice number reported, so button order
            // decides which numbers WhoWantsToBeMillionaireUserChoice sees.
            var interactButtons = resourceProvider.GetObjectById<AbstractNode>("root")
                                                  .GetAllChildByPattern<WidgetNode>("interact_item_{0}", 0)
                                                  .ToArrayOrSelf();
            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            // Declared as null first so the lambda can refer to itself when unsubscribing.
            Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction = null;
            subscribeAction = (selectedButton, touchEvent) =>
            {
                // Only touch-up completes the wait; other touch events are ignored.
                if (touchEvent is Monosyne.Events.UpEvent)
                {
                    var result = new UserActionResult(Array.IndexOf(interactButtons, selectedButton), UserActionType.Interact);
                    foreach (var interactButton in interactButtons)
                    {
                        interactButton.TouchEvent -= subscribeAction;
                    }

                    // TrySetResult lets the first of a tap or a cancellation win; later calls do
                    // nothing.
                    taskCompletionSource.TrySetResult(result);
                }
            };
            foreach (var widgetNode in interactButtons)
            {
                widgetNode.TouchEvent += subscribeAction;
            }

            // Cancellation yields choice -1 with type None, which no check in GetActualUserChoice
            // matches, so it is returned unchanged.
            using (var registration = token.Register(() => { taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.None)); }))
            {
                var userChoice = await taskCompletionSource.Task;
                // Repeats the unsubscribe because on cancellation the handler never ran.
                foreach (var interactButton in interactButtons)
                {
                    interactButton.TouchEvent -= subscribeAction;
                }

                return GetActualUserChoice(userChoice);
            }
        }

        /// <summary>
        /// Maps a raw choice to the answer actually sent. Walk-away confirmation (7) becomes choice
        /// 4, and a final-answer tap becomes the stored answer. Both use type Play, so the
        /// controller sends them to the server and IsAnswerChoice does not fire again; every other
        /// tap is an Interact the game plays on its own.
        /// </summary>
        public UserActionResult GetActualUserChoice(UserActionResult userChoice)
        {
            if (WhoWantsToBeMillionaireUserChoice.IsAnswerChoice(userChoice))
            {
                _actualUserChoice = userChoice.UserChoose;
            }
            else if (WhoWantsToBeMillionaireUserChoice.IsWalkAwayYes(userChoice))
            {
                return new UserActionResult(4, UserActionType.Play);
            }
            else if (WhoWantsToBeMillionaireUserChoice.IsFinalAnswerChoice(userChoice))
            {
                return new UserActionResult(_actualUserChoice, UserActionType.Play);
            }

            return userChoice;
        }
    }
}
