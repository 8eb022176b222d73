/*
 * Shows a remaining free-spin count on a scene node and reports taps on it. The constructor builds
 * a ToggleAction that sends 'ShowElement' or 'HideElement' to the node's state machine. It also
 * forwards only UpEvent touches on 'FreeSpinTouchObject' to PanelClick. Show sets the count and
 * toggles the panel on, and Hide toggles it off. Neither changes the visibility of a Static
 * indicator.
 */
using System;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Utils;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.Machines.UI.Panels
{
    public class FreeSpinIndicator : IFreeSpinIndicator
    {
        public event Action PanelClick = () => { };

        private readonly ControlNode _sceneObject;

        private readonly BitmapTextNode _freeSpinsSingularTextContainer;
        private readonly BitmapTextNode _freeSpinsPluralTextContainer;
        private readonly ToggleAction _freeSpinsPanelToggle;

        public FreeSpinIndicator(ControlNode sceneObject)
        {
            _sceneObject = sceneObject;
            _freeSpinsPanelToggle = new ToggleAction(() => _sceneObject.StateMachine.SendEvent(new ParamEvent<string>("ShowElement")), () => _sceneObject.StateMachine.SendEvent(new ParamEvent<string>("HideElement")));

            _freeSpinsSingularTextContainer = _sceneObject.FindById<BitmapTextNode>("txt_spin");
            _freeSpinsPluralTextContainer = _sceneObject.FindById<BitmapTextNode>("txt_spins");

            // The scene must contain 'FreeSpinTouchObject', because the lookup result is used
            // without a null check.
            _sceneObject.FindById<WidgetNode>("FreeSpinTouchObject")
                .TouchEvent += (w, e) => DelegateHelper.FilterEvent<UpEvent>(e, PanelClick);
        }

        public string CountFormat { get; set; }
        public bool IsOrientationIndicator { get; set; }
        public bool Static { get; set; }
        public AbstractNode Node { get { return _sceneObject; } }

        private int _count = 0;
        public int Count 
        {
            get { return _count; }
            set 
            {
                // Unchanged values return early. Because _count starts at 0, setting 0 before any
                // other value leaves the texts as the scene has them.
                if (_count == value) return;
                _count = value;
                // Without both text nodes only the stored count changes.
                if (_freeSpinsSingularTextContainer == null || _freeSpinsPluralTextContainer == null) return;

                // The singular text shows only at 1 and the plural only above 1, so 0 or below
                // hides both; e.g. 5 shows only 'txt_spins'.
                _freeSpinsSingularTextContainer.Hidden = _count != 1;
                _freeSpinsPluralTextContainer.Hidden = _count <= 1;

                _freeSpinsSingularTextContainer.TextLineRenderer.Text = _count.ToString();
                _freeSpinsPluralTextContainer.TextLineRenderer.Text = _count.ToString();
            }
        }

        public void Show(int value)
        {
            Count = value;

            // Toggle runs only while the panel is off, so repeated Show calls keep it shown.
            if (!Static && !_freeSpinsPanelToggle.IsOn)
                _freeSpinsPanelToggle.Toggle();
        }

        public void Hide()
        {
            if (!Static && _freeSpinsPanelToggle.IsOn)
                _freeSpinsPanelToggle.ToggleOff();
        }

        public bool EqualsBySceneObject(ControlNode sceneObject)
        {
            // Identity is the scene node reference, and a null argument never matches.
            return sceneObject != null && _sceneObject == sceneObject;
        }

        public bool EqualsBySceneObject(IFreeSpinIndicator freeSpinIndicator)
        {
            // Delegates to the other indicator, so the comparison works for any IFreeSpinIndicator
            // implementation.
            return freeSpinIndicator != null && freeSpinIndicator.EqualsBySceneObject(_sceneObject);
        }
    }
}
