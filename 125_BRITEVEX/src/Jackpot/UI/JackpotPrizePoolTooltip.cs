/*
 * Wraps a touchable widget and a multiline text node to act as a prize-pool tooltip. Showing and
 * hiding are not done here but by the two actions the caller injects. Any TouchEvent on the widget
 * is forwarded as the Clicked event, and SetText replaces the tooltip's text block.
 */
using Jackpot.Shared.ViewModels;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Jackpot.API.Model;
using System;
using Monosyne.Events;

namespace BRITEVEX.Jackpot.UI
{
    internal class JackpotPrizePoolTooltip
    {
        /// <summary>
        /// Starts with an empty handler so OnTouch can raise it without subscribers.
        /// </summary>
        public event Action Clicked = () => { };

        private readonly WidgetNode _touchObject;
        private readonly Action _showAction;
        private readonly Action _hideAction;

        private readonly MultilineBitmapTextNode _textField;

        public JackpotPrizePoolTooltip(WidgetNode touchObject, Action showAction, Action hideAction, MultilineBitmapTextNode textField)
        {
            _touchObject = touchObject;
            // The filter passes only TouchEvent instances on to OnTouch; other event types on the
            // widget are dropped.
            _touchObject.TouchEvent += (w, e) => e.FilterEvent<TouchEvent>(OnTouch);
            _touchObject.Disabled = false; // for detect touch on press state

            _showAction = showAction;
            _hideAction = hideAction;

            _textField = textField;
        }

        public void ShowTooltip()
        {
            _showAction();
        }

        public void HideTooltip()
        {
            _hideAction();
        }

        public void SetText(string text)
        {
            _textField.TextBlockRenderer.Text = text;
        }

        private void OnTouch(TouchEvent obj)
        {
            Clicked();
        }
    }
}
