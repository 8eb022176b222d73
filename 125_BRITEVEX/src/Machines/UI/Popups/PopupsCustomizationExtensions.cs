/*
 * Adds chainable helpers that configure a PopupV3 in place and return the same instance. They run
 * an arbitrary action on the popup, set the text of every bitmap text node with a given id, or
 * move a named control to a state.
 */
namespace BRITEVEX.Machines.UI.Popups
{
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using System;

    internal static class PopupsCustomizationExtensions
    {
        public static PopupV3<T> WithFunc<T>(this PopupV3<T> popup, Action<PopupV3<T>> rootObjectFunc)
        {
            rootObjectFunc(popup);
            return popup;
        }

        public static PopupV3<T> WithCustomTextField<T>(this PopupV3<T> popup, string textObjectName, string textObjectValue) 
        {
            // If no node has the given id, the popup is left unchanged.
            foreach (var textNodes in popup.FindAllById<BitmapTextNode>(textObjectName))
                textNodes.TextLineRenderer.Text = textObjectValue;
            return popup;
        }
        public static PopupV3<T> WithSceneObjectState<T>(this PopupV3<T> popup, string name, string stateName)
        {
            popup.Scene.FindById<ControlNode>(name).ToState(stateName);
            return popup;
        }
    }
}
