/*
 * Popup that lets the player pick a total bet range. Buttons are found by the "active_range_{0}"
 * pattern, and a touch release records the button's index, plays its "show" state, disables every
 * button and raises OnClicked with that index. SetData fills each range's text with its multiplier
 * times the base bet, and ClosePopup plays "hide" before closing unless cancelled.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Machines.UI;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Slots.Games.Common.TotalBetMode.Selector
{
    [MachinesSceneResource]
    public class TotalBetModeSelectorPopup : PopupV3<Unit>
    {
        /// <summary>
        /// The empty default handler lets OnClicked be raised without a null check.
        /// </summary>
        public event Action<int> OnClicked = a => { };

        private readonly WidgetNode[] _buttons;
        private readonly RangeFormatContainer _formatter;
        private int _selectedIndex = -1;

        public TotalBetModeSelectorPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _formatter = new RangeFormatContainer(TextValueFormatter.RangeFormatterInfoPresets.DefaultRangeFormatterInfos);

            // The index reported to OnClicked is the button's position in this array.
            _buttons = _sceneObject.GetAllChildByPattern<WidgetNode>("active_range_{0}").ToArray();

            foreach (var button in _buttons)
                button.TouchEvent += OnTouchEvent;

            _sceneObject.PostStateMachineEvent("anim");
        }

        protected void OnTouchEvent(WidgetNode sceneObject, AbstractTouchEvent abstractTouchEvent)
        {
            // Only the release part of a touch selects.
            abstractTouchEvent.FilterEvent<UpEvent>(() =>
            {
                GetSelectedIndex(sceneObject);

                sceneObject.PostStateMachineEvent("show");
                // Turning off touch and unsubscribing every button makes the first selection the
                // only one handled.
                DisableButtons();
                OnClicked(_selectedIndex);
            });
        }

        protected virtual void GetSelectedIndex(ContainerNode sceneObject)
        {
            // A button not in the array gives -1.
            _selectedIndex = Array.FindIndex(_buttons, button => button == sceneObject);
        }

        protected void DisableButtons()
        {
            _buttons.SetButtonsTouchability(false);
            _buttons.UnsubscribeAllButtonOnClick(OnTouchEvent);
        }

        public async void ClosePopup(System.Threading.CancellationToken token)
        {
            // A cancelled token returns before DoClose, so the popup is not closed.
            await _sceneObject.PostStateMachineEventAsync("hide", token);
            if (token.IsCancellationRequested)
                return;

            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// For each key k, text node "range_k_txt" shows ranges[k] * baseBet; for example, key 1
        /// with 2.5 and base bet 0.4 shows the formatted value of 1.0.
        /// </summary>
        public void SetData(System.Collections.Generic.Dictionary<int, double> ranges, double baseBet)
        {
            foreach (var range in ranges.Keys)
            {
                var text = _sceneObject.FindById<BitmapTextNode>(string.Format("range_{0}_txt", range));
                var value = ranges[range] * baseBet;
                text.ChangeText(_formatter.Format(value));
            }
        }

        /// <summary>
        /// The back button is handled by doing nothing.
        /// </summary>
        protected override void OnBackButton()
        {
        }
    }
}
