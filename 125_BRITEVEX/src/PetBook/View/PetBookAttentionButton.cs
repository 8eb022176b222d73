/*
 * Wraps a widget node as a button with a disabled flag and a click event. Touches arrive through
 * the node's TouchEvent, and the three public methods post named states to the node's state
 * machine.
 */
using System;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using Monosyne.Ext;

namespace BRITEVEX.PetBook.View
{
    public class PetBookAttentionButton
    {        
        private readonly WidgetNode _view;
        private readonly string _attentionState;

        public bool IsDisabled { get; private set; }
        
        /// <summary>
        /// Starts with an empty handler, so Invoke always has a target even before anyone
        /// subscribes.
        /// </summary>
        public event Action OnClick = () => { };
        
        public PetBookAttentionButton(WidgetNode view, string attentionState)
        {
            _view = view;
            _view.TouchEvent += OnTouch;
            _attentionState = attentionState;
        }
        
        private void OnTouch(WidgetNode widget, AbstractTouchEvent e)
        {
            // Only an UpEvent raises OnClick, and only while IsDisabled is false; Disable and
            // Enable flip that flag.
            if (e is UpEvent && !IsDisabled)
            {
                OnClick.Invoke();
            }    
        }
        
        public void Attention()
        {
            _view.PostStateMachineEvent(_attentionState);       
        }
        
        public void Disable()
        {
            IsDisabled = true;
            _view.PostStateMachineEvent(PetBookUIConstants.DisableState);                   
        }
        
        public void Enable()
        {
            IsDisabled = false;
            _view.PostStateMachineEvent(PetBookUIConstants.UpState);            
        }        
    }
}
