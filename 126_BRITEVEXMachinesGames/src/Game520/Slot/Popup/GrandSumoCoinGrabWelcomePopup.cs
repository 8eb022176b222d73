/*
 * Runs a floating welcome popup whose show and hide animations depend on two flags: super multi
 * coin grab, taken from the event info, and inner circle, taken from a feature flag. The
 * constructor looks up the "show" state and up to three hide states, and subscribes to completion
 * of each hide state it finds. StartAnimation chooses the show event and remembers the matching
 * hide state. Closing is triggered by the back button or, when there is none, by the show
 * animation finishing. It posts the hide event and lets the hide state's completion close the
 * popup, or closes directly when the chosen hide state does not exist.
 */
using System;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Segmentation.API;
using Monosyne.Content;

namespace BRITEVEX.Machines.Games.Game520.Slot.Popup
{
    public class GrandSumoCoinGrabWelcomePopup : SimpleFloatingPopup
    {
        private readonly ButtonNode _btnBackToGame;
        private readonly AbstractState _showState;

        private readonly bool _isInnerCircle;
        /// <summary>
        /// Slots line up with _hideStates: 0 is "hide_ic", 1 is "hide_super" and 2 is "hide_multi".
        /// A slot stays null when its state is missing.
        /// </summary>
        private readonly AbstractState[] _hideStateNodes = new AbstractState[3];
        private bool _isSuperMultiCoinGrab;
        private AbstractState _hideState;
        readonly string[] _hideStates = new string[] { "hide_ic", "hide_super", "hide_multi" };

        public GrandSumoCoinGrabWelcomePopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager, IFeatureProvider featureProvider) :
            base(rootSceneObject, contentManager)
        {
            _isInnerCircle = featureProvider.IsFeatureIdEnabled(GameFeatureString.GrandSumoInnerCircle);
            _showState = (_sceneObject as ControlNode).StateMachine.FindStateById("show");
            // Must run before SubscribeToHideState, which hooks only the slots this call fills.
            GetHideStates();
            _btnBackToGame = _sceneObject.BfSearch<ButtonNode>("btn_backToGame");
            SubscribeToHideState();
        }

        public override void StartAnimation(IShowPopupEventInfo showPopupEventInfo)
        {
            var eventInfo = (GrandSumoCoinGrabWelcomePopupInfo) showPopupEventInfo;
            
            _isSuperMultiCoinGrab = eventInfo.IsSuperMultiCoinGrab;
            
            if(_btnBackToGame != null)
            {
                _btnBackToGame.Clicked += OnClicked;
            }
            else
            {
                // Without a back button, the popup closes itself as soon as the show state's enter
                // action is done.
                _showState.EnterAction.Done += OnEnterActionDone;
            }

            (_sceneObject as ControlNode).PostStateMachineEvent(GetAnimationState());
        }

        protected override string GetAnimationState() 
        {
            // Super multi coin grab takes priority over inner circle. For example, with both flags
            // set the show event is "show_super" and hide slot 1 is used.
            if(_isSuperMultiCoinGrab)
            {
                _hideState = _hideStateNodes[1];                
                return "show_super";
            }
            else if (_isInnerCircle)
            {
                _hideState = _hideStateNodes[0];
                return "show_ic";
            }
            _hideState = _hideStateNodes[2];
            return "show_multi";
        }

        protected async override void Closing()
        {
            if(_hideState != null)
            {
                // DoClose is not called here; OnDonePlayHideState calls it when the hide state's
                // enter action finishes.
                await _sceneObject.PostStateMachineEventAsync(GetHideState());
            }
            else
            {
                (_sceneObject as ControlNode).PostStateMachineEvent("default");
                DoClose(Unit.Nothing);
            }
        }

        void SubscribeToHideState()
        {
            foreach (var state in _hideStateNodes)
            {
                if (state != null)
                {
                    state.EnterAction.Done += OnDonePlayHideState;
                }
            }
        }

        void OnDonePlayHideState()
        {
            // Unhooks all three slots, so the popup closes only once, whichever hide state
            // finished.
            foreach (var state in _hideStateNodes)
            {
                if (state != null)
                {
                    state.EnterAction.Done -= OnDonePlayHideState;
                }
            }
            
            DoClose(Unit.Nothing);
        }
        
        void OnClicked()
        {
            _btnBackToGame.Clicked -= OnClicked;
            Closing();
        }

        void OnEnterActionDone()
        {
            _showState.EnterAction.Done -= OnEnterActionDone;
            Closing();
        }

        private string GetHideState()
        {
            // Follows the same priority as GetAnimationState, so the hide event matches the state
            // stored in _hideState.
            if (_isSuperMultiCoinGrab)
            {
                return "hide_super";
            }
            else if(_isInnerCircle)
            {
                return "hide_ic";
            }

            return "hide_multi";
        }

        private void GetHideStates()
        {
            for(var i = 0; i < _hideStates.Length; ++i)
            {
                var hideState = (_sceneObject as ControlNode).StateMachine.FindStateById(_hideStates[i]);
                if (hideState != null)
                { 
                    _hideStateNodes[i] = hideState;
                }
            } 
        }
    }

    internal class GrandSumoCoinGrabWelcomePopupInfo : IShowPopupEventInfo
    {
        public readonly bool IsSuperMultiCoinGrab;

        public GrandSumoCoinGrabWelcomePopupInfo(bool isSuperMultiCoinGrab)
        {
            IsSuperMultiCoinGrab = isSuperMultiCoinGrab;
        }
    }
}
