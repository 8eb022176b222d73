/*
 * Shows the start-of-free-spins popup with a spin count, optional extra text and background sound,
 * and always closes with BackToGameClicked. Each btn_start button hides the popup through the root
 * control's "default" state, and the popup closes when that state's enter action ends.
 * IsAdditional sends "show"; for additional spins, or when there are no start buttons, the popup
 * then closes automatically after the show state ends instead of waiting for a click.
 */
using System;
using System.Collections.Generic;
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content.Exceptions;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;

namespace BRITEVEX.Machines.UI.Popups
{
    [MachinesSceneResource("slot/popups/freespins/start/scene.object", SceneVersion.Default)]
    public class PartitionedStartFreespinsPopup : PopupV3<SharingPopupResult>
    {
        /// <summary>
        /// The hide transition uses the state named "default".
        /// </summary>
        private const string HideStateName = "default";
        private const string ShowStateName = "show";

        protected readonly ControlNode _soundBg;

        private readonly List<AbstractNode> _freespinTexts;
        private readonly List<ButtonNode> _startButtons;
        protected ControlNode control;
        public PartitionedStartFreespinsPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(
            rootSceneObject, contentManager)
        {
            _startButtons = _sceneObject.FindAllById<ButtonNode>("btn_start");
            _freespinTexts = _sceneObject.FindAllById<AbstractNode>("txt_freeSpins");
            _soundBg = _sceneObject.FindById<ControlNode>("sound_bg");
            // This root control's state machine plays the show and default states, and
            // IsAdditional dereferences it without a null check.
            control = _sceneObject.FindByControl();

            foreach (var buttonNode in _startButtons)
            {
                buttonNode.Clicked += HidePopup;
            }
        }

        /// <summary>
        /// The handler removes itself on its first Done, so OnDone runs once per call.
        /// </summary>
        public virtual PartitionedStartFreespinsPopup IsAdditional(bool isAdditional)
        {
            control.StateMachine.SendEvent(new ParamEvent<string>(ShowStateName));
            // With no start buttons there is nothing to click, so the end of the show state is the
            // only path that closes the popup.
            if (isAdditional || _startButtons == null || _startButtons.Count == 0)
            {
                var state = control.StateMachine.FindStateById<BaseState>(ShowStateName);
                if (state != null)
                {
                    Action stateDone = null;
                    stateDone = () =>
                    {
                        state.EnterAction.Done -= stateDone;                        
                        OnDone();
                    };
                    state.EnterAction.Done += stateDone;
                }
            }
            return this;
        }

        public virtual PartitionedStartFreespinsPopup WithFreespinCount(int count)
        {
            foreach (var node in _freespinTexts)
            {
                node.ChangeText(count);
            }
            return this;
        }

        public PartitionedStartFreespinsPopup WithExtraText(string txtFieldId, string txt)
        {
            // The id is searched breadth-first from the scene root.
            var txtNode = _sceneObject.BfSearch(txtFieldId);
            txtNode.ChangeText(txt);
            return this;
        }

        public virtual PartitionedStartFreespinsPopup WithBgSound(bool turnBgMusic = true)
        {
            if (turnBgMusic && _soundBg != null)
            {
                _soundBg.PostStateMachineEvent("play");
            }
            return this;
        }

        public virtual void BgSoundOff()
        {
            if (_soundBg != null)
            {
                _soundBg.PostStateMachineEvent("off");
            }
        }
        /// <summary>
        /// The background sound is switched off before closing, and no path returns OkClicked.
        /// </summary>
        protected void OnDone()
        {
            BgSoundOff();
            DoClose(SharingPopupResult.BackToGameClicked);
        }

        /// <summary>
        /// Closes immediately when the root control has no state machine or no "default" state.
        /// Otherwise it subscribes a one-shot handler and then sends the "default" event.
        /// </summary>
        private void HidePopup()
        {
            var state = control.StateMachine?.FindStateById<BaseState>(HideStateName);
            if (state == null)
            {
                OnDone();
                return;
            }
            Action stateDone = null;
            stateDone = () =>
            {
                state.EnterAction.Done -= stateDone;
                OnDone();
            };
            state.EnterAction.Done += stateDone;
            control.StateMachine.SendEvent(new ParamEvent<string>(HideStateName));
        }

        protected override void Dispose(bool disposing)
        {
            // Start buttons are unsubscribed before base disposal so that a late click cannot call
            // HidePopup.
            foreach (var buttonNode in _startButtons)
            {
                buttonNode.Clicked -= HidePopup;
            }

            base.Dispose(disposing);
            if (disposing)
            {
                ContentManager.UnloadHierarchy();
            }
        }
    }
}
