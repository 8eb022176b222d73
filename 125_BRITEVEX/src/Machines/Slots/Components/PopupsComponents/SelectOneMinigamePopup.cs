/*
 * Base for minigame popups in which the player selects exactly one button from those named by a
 * prefix plus index. A click disables every button and asks the requestor for a result, using a
 * coin source or a free-spin source. It then runs the subclass's selection animation through a
 * frame-driven activator, and the popup closes with Result when that animation finishes. Closing
 * or pressing back stops the activator and detaches the close handler. A null response bubbles an
 * open-arena event instead.
 */
using System.Collections.Generic;
using System.Linq;
using Core;
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tween;
using SF.Common.UI;
using BRITEVEX.AnimationActions;
using SM.AssetsCache;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    public abstract class SelectOneMinigamePopup<T> : PopupV3<T>
    {
        protected readonly ScatterMinigameRequestorComponent Requestor;
        protected AbstractButtonNode[] Buttons { get; set; }
        /// <summary>
        /// Value handed to DoClose when the selection action finishes.
        /// </summary>
        public T Result { get; protected set; }

        private readonly bool _isCoinsWin;
        private ActionActivator _activator;

        protected SelectOneMinigamePopup(ContainerNode rootSceneObject, ScatterMinigameRequestorComponent requestor, bool isCoinsWin, IHierarchicContentManager contentManager, string buttonIdPrefix = "btn_") : base(rootSceneObject, contentManager)
        {
            Requestor = requestor;
            _isCoinsWin = isCoinsWin;
            SubscribeButtons(buttonIdPrefix);
            Closed += SelectOneMinigamePopupClose;
        }

        protected void SubscribeButtons(string buttonIdPrefix)
        {
            var i = 0;
            var buttons = new List<AbstractButtonNode>();
            while (true)
            {
                // Each iteration gets its own index copy, so every click handler reports its own
                // button's position; the scan stops at the first missing index.
                var index = i++;
                var button = _sceneObject.BfSearch<AbstractButtonNode>(buttonIdPrefix + index);
                if (button == null) break;
                button.Clicked += () => OnButtonClickedInternal(button, index);
                buttons.Add(button);
            }
            Buttons = buttons.ToArray();
        }

        /// <summary>
        /// Closing by any route stops a running activator.
        /// </summary>
        private void SelectOneMinigamePopupClose(OperationResult<T> obj)
        {
            StopActivator();
        }

        protected int GetChoice(int index)
        {
            // Button index and request choice are the same value.
            return index;
        }

        protected abstract AbstractIntervalAction SelectAction(AbstractButtonNode button, int index, SpinMiniGameWinResponse response);

        protected override void OnBackButton()
        {
            StopActivator();
            Requestor.DispatchBubblingEvent(OpenArenaEvent.Default);
        }

        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
            if (disposing)
            {
                ContentManager.UnloadHierarchy();
            }
        }

        protected virtual async void OnButtonClicked(AbstractButtonNode button, int index)
        {
            var selected = GetChoice(index);
            // _isCoinsWin decides the win source: the selected index for coins, or the free-spins
            // source otherwise.
            var spinMinigameResult = await Requestor.DoRequest(selected, _isCoinsWin ? ScatterWinSource.Selected(selected) : ScatterWinSource.FreeSpins());
            if (spinMinigameResult == null)
            {
                // The buttons stay disabled after a failed request.
                Requestor.DispatchBubblingEvent(OpenArenaEvent.Default);
                return;
            }

            StartActivator(SelectAction(button, index, spinMinigameResult));
        }

        protected void OnButtonClickedInternal(AbstractButtonNode button, int index)
        {
            DisableButtons();
            OnButtonClicked(button, index);
        }

        protected void StartActivator(AbstractIntervalAction action)
        {
            // The action is driven by the scene's frame pulse, and its completion triggers
            // ClosePopup.
            _activator = new ActionActivator(_sceneObject.GetFramePulse(), null) {Action = action};
            _activator.Start();
            _activator.Action.Done += ClosePopup;
        }

        private void ClosePopup()
        {
            DoClose(Result);
        }

        private void StopActivator()
        {
            if (_activator != null && _activator.Action != null)
            {
                // Removes the close handler before ending the activator, so ClosePopup cannot run
                // through this action afterwards.
                _activator.Action.Done -= ClosePopup;
                _activator.End();
            }
        }

        private void DisableButtons()
        {
            foreach (var button in Buttons)
            {
                button.Disabled = true;
            }
        }
    }
}
