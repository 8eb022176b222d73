/*
 * Base for pick-style scatter minigame popups in which the player clicks scene buttons named
 * item_0, item_1 and so on. Each click disables the buttons and sends the pick index to the
 * requestor component, together with a win-source function chosen by the popup's WinType. It then
 * hands the response to the subclass and either re-enables the remaining buttons or, after the
 * configured number of picks, runs the finish sequence and closes with the last result. A failed
 * request sends an open-arena event instead. WithParams must be called before any click, because
 * it supplies the requestor and the pick limit.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SM.AssetsCache;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.UI;
using BRITEVEX.EventBusExtensions.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    public abstract class ScatterMinigamePopup : PopupV3<SpinMiniGameWinResponse>
    {
        public enum WinType
        {
            FreeSpins,
            Coins,
            ProgressPool,
            BetMultiplier
        }

        protected readonly ContainerNode RootSceneObject;
        private readonly WinType _winType;

        /// <summary>
        /// Buttons keeps every button in scene order, so a button's index here is the selection
        /// sent to the server.
        /// </summary>
        protected readonly List<ButtonNode> Buttons;
        /// <summary>
        /// Buttons not yet picked; a picked button is removed and stays disabled.
        /// </summary>
        protected readonly List<ButtonNode> UnselectedButtons;
        /// <summary>
        /// Set by each button's first Clicked handler just before ButtonClicked runs.
        /// </summary>
        protected ButtonNode PressedButton;

        protected SpinResponseEx InitResponse;
        protected SpinMiniGameWinResponse MiniGameResult;
        protected List<SpinMiniGameWinResponse> ClickResults;

        /// <summary>
        /// Number of picks allowed; the game ends when CurrentPick reaches this value.
        /// </summary>
        protected int Picks;
        protected int CurrentPick;

        protected ScatterMinigameRequestorComponent _minigameRequestorComponent;

        protected ScatterMinigamePopup(ContainerNode rootSceneObject, WinType winType, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            RootSceneObject = rootSceneObject;
            _winType = winType;

            Buttons = new List<ButtonNode>();
            UnselectedButtons = new List<ButtonNode>();
            ClickResults = new List<SpinMiniGameWinResponse>();

            var i = 0;
            ButtonNode button;
            do
            {
                // Collects item_0, item_1 and onward until the first missing index; the lookup at
                // the loop's end decides whether another iteration runs.
                button = RootSceneObject.BfSearch<ButtonNode>("item_" + (i++));
                Buttons.Add(button);
                UnselectedButtons.Add(button);
                // A per-iteration copy keeps each lambda bound to its own button.
                var btnToAssignPressed = button;
                // Subscribed before ButtonClicked, and multicast delegates run in subscription
                // order, so PressedButton is already set when ButtonClicked reads it.
                button.Clicked += () => PressedButton = btnToAssignPressed;
                button.Clicked += ButtonClicked;
                button = RootSceneObject.BfSearch<ButtonNode>("item_" + i);
            } while (button != null);
        }

        protected override void OnBackButton()
        {
            DispatchBackToArenaEvent();
        }

        protected void DispatchBackToArenaEvent()
        {
            _minigameRequestorComponent.DispatchBubblingEvent(OpenArenaEvent.Default);
        }

        public ScatterMinigamePopup WithParams(SpinResponseEx response, ScatterMinigameRequestorComponent minigameRequestorComponent, int picks)
        {
            InitResponse = response;
            Picks = picks;
            _minigameRequestorComponent = minigameRequestorComponent;
            // Subclass configuration runs here, after InitResponse is assigned.
            ConfigurePopupComponents(InitResponse);
            return this;
        }

        protected static void SetMultipleTextboxesText(IEnumerable<TextRendererNode> texts, string format, object value)
        {
            foreach (var text in texts)
            {
                text.TextLineRenderer.Text = string.Format(format, value);
            }
        }

        protected void Done()
        {
            DoClose(MiniGameResult);
        }

        protected abstract Task ProcessButtonClick(SpinMiniGameWinResponse clickResult);

        protected virtual async void ButtonClicked()
        {
            // Every button is disabled while the request is in flight, which keeps a second click
            // from overlapping it.
            CurrentPick++;
            UnselectedButtons.Remove(PressedButton);
            PressedButton.Disabled = true;

            foreach (var button in UnselectedButtons)
            {
                button.Disabled = true;
            }

            var selection = Buttons.IndexOf(PressedButton);

            var clickResult = await _minigameRequestorComponent.DoRequest(selection, GetFunc(selection));
            if (clickResult != null)
            {
                ClickResults.Add(clickResult);
                MiniGameResult = clickResult;
                await ProcessButtonClick(clickResult);
                // Counts completed clicks against the limit; with Picks = 3, the third successful
                // click ends the game.
                if (CurrentPick == Picks)
                {
                    await EndMinigame(ClickResults);
                }
                else
                {
                    foreach (var button in UnselectedButtons)
                    {
                        button.Disabled = false;
                    }
                }
            }
            else
            {
                // On a null response the buttons stay disabled and the popup bubbles an open-arena
                // event.
                DispatchBackToArenaEvent();
            }
        }

        /// <summary>
        /// Chooses how the win value is read from a response; the Coins and BetMultiplier sources
        /// depend on the picked index.
        /// </summary>
        protected virtual Func<SpinMiniGameWinResponse, double> GetFunc(int selection)
        {
            switch (_winType)
            {
                case WinType.FreeSpins:
                    return ScatterWinSource.FreeSpins();
                case WinType.Coins:
                    return ScatterWinSource.Selected(selection);
                case WinType.ProgressPool:
                    return ScatterWinSource.ProgressivePool;
                case WinType.BetMultiplier:
                    return ScatterWinSource.BetMultiplier(selection, InitResponse);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected abstract Task ProcessFinishSequence(List<SpinMiniGameWinResponse> clickResults);

        /// <summary>
        /// Turns an interval action's Done event into an awaitable task; the handler detaches
        /// itself on the first Done, and a null action gives an already completed task.
        /// </summary>
        protected Task WrapActionWithTask(AbstractIntervalAction action)
        {
            var taskSource = new TaskCompletionSource<Unit>();

            if (action != null)
            {
                Action lambda = null;
                lambda = () =>
                {
                    action.Done -= lambda;
                    taskSource.SetResult(Unit.Nothing);
                };
                action.Done += lambda;
            }
            else
            {
                taskSource.SetResult(Unit.Nothing);
            }

            return taskSource.Task;
        }

        protected abstract void ConfigurePopupComponents(SpinResponseEx response);

        protected virtual async Task EndMinigame(List<SpinMiniGameWinResponse> clickResults)
        {
            // Takes the last recorded click, or null when none exist, as the value the popup
            // closes with.
            MiniGameResult = ClickResults.LastOrDefault();

            await ProcessFinishSequence(clickResults);
            Done();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // Unloads the popup's content hierarchy, but only on explicit disposal.
                ContentManager.UnloadHierarchy();
            }
        }
    }
}
