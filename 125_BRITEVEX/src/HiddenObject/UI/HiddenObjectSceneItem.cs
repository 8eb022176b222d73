/*
 * Wraps one hidden-object button in the scene and tracks whether the item is active and whether it
 * has been found. A click on an active item that is not yet found marks it found, plays its "Win"
 * state and raises OnAcceptedClick with its id. Any other click raises OnMissClick. Shake and
 * UseHint only post visual events to the button's state machine.
 */
using System;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.HiddenObject.UI
{
    public class HiddenObjectSceneItem
    {
        private readonly ButtonNode _buttonNode;
        private readonly string _id;
        private bool _isFound;
        private bool _isActive;

        public event Action<string> OnAcceptedClick = a => { };
        public event Action OnMissClick = () => { };

        public HiddenObjectSceneItem(ButtonNode buttonNode, string id)
        {
            _buttonNode = buttonNode;
            _id = id;
            _isFound = false;
            _isActive = false;
            _buttonNode.Clicked += OnClick;
            _buttonNode.StateMachine.SendEvent(new ParamEvent<string>("inactive"));
        }

        /// <summary>
        /// Once an item is found, later calls are ignored. Deactivating also sets _isFound, so
        /// after SetActive(false) a call to SetActive(true) has no effect.
        /// </summary>
        public void SetActive(bool isActive)
        {
            if (_isFound)
            {
                return;
            }

            _isActive = isActive;
            _isFound = !isActive;
            _buttonNode.StateMachine.SendEvent(new ParamEvent<string>(isActive ? "up" : "dis"));
        }

        /// <summary>
        /// A second click on an item already found counts as a miss, because _isFound is already
        /// true.
        /// </summary>
        private void OnClick()
        {
            if (_isActive && !_isFound)
            {
                _isFound = true;
                _buttonNode.StateMachine.SendEvent(new ParamEvent<string>("Win"));
                OnAcceptedClick(_id);
            }
            else
            {
                OnMissClick();
            }
        }

        public void Shake()
        {
            _buttonNode.StateMachine.SendEvent(new ParamEvent<string>("MissClick"));
        }

        public ControlNode GetNode()
        {
            return _buttonNode;
        }

        public void UseHint()
        {
            _buttonNode.StateMachine.SendEvent(new ParamEvent<string>("Hint"));
        }

        /// <summary>
        /// These only toggle the node's Disabled flag; the active and found flags stay as they are.
        /// </summary>
        public void DisableButton()
        {
            _buttonNode.Disabled = true;
        }

        public void EnableButton()
        {
            _buttonNode.Disabled = false;
        }
    }
}
