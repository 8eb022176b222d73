/*
 * Binds the leave-confirmation popup scene to code and turns its two buttons and the device back
 * button into a GenericPopupResult. InitializeComponents looks up the popup node in the scene root
 * and the button and sound nodes beneath it, before the base initialization runs. OnShow then
 * posts the popup's show state and attaches click handlers, and each choice closes the popup
 * through DoClose with Ok or Cancel. The remaining public methods each post one named state
 * machine event to one node.
 */
using System;
using ContentSystem;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.Common;
using SF.Common.FeatureView;
using SF.Common.UI;
using ContentSystem.Scenes;
using BRITEVEX.CommonViews.Popups;

namespace BRITEVEX.Machines.Slots.Components.SocialLiftFeature.OnFire.LeavePopup
{
    [SceneResource("SocialLiftModule/SlotFeature/OnFire/LeavePopup/sceneLeavePopup.object", ScreenConstructor.VXS, SceneVersion.V3)]
    public class SocialLiftOnFireLeavePopup : PopupV3<GenericPopupResult>
    {
        /// <summary>
        /// These fields are filled by InitializeComponents and stay null until then, so the state
        /// methods below need initialization first.
        /// </summary>
        public ControlNode _popup; // path: root -> popup
        public ButtonNode _btnStay; // path: root -> popup -> btnStay
        public ButtonNode _btnBack; // path: root -> popup -> btnBack
        public ControlNode _sound_show; // path: root -> popup -> sound_show
        public ControlNode _sound_btn; // path: root -> popup -> sound_btn
        
        /// <summary>
        /// Starting with an empty delegate means raising the event needs no null check, even with
        /// no subscribers.
        /// </summary>
        public event Action Disposing = delegate { };
        
        public SocialLiftOnFireLeavePopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) 
            : base(rootSceneObject, contentManager)
        {
        }
        
        public override void OnShow()
        {
            base.OnShow();
            Popup_Show();
            // btnBack and the device back button both close with Ok; only btnStay yields Cancel.
            _btnBack.Clicked += () =>
            {
                DoClose(GenericPopupResult.Ok);
            };
            _btnStay.Clicked += () =>
            {
                DoClose(GenericPopupResult.Cancel);
            };
        }
        
        /// <summary>
        /// Pressing the device back button counts the same as btnBack.
        /// </summary>
        protected override void OnBackButton()
        {
            DoClose(GenericPopupResult.Ok);
        }
        
        protected override void Dispose(bool disposing)
        {
            // Subscribers are notified only on explicit disposal, and before the base Dispose
            // runs.
            if (disposing)
            {
                Disposing();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// State: default<br />
        /// Node: popup
        /// </summary>
        public void Popup_Default()
        {
            // Of these state helpers, only Popup_Show is called within this class, from OnShow.
            _popup.PostStateMachineEvent("default");
        }
        
        /// <summary>
        /// State: show<br />
        /// Node: popup
        /// </summary>
        public void Popup_Show()
        {
            _popup.PostStateMachineEvent("show");
        }
        
        /// <summary>
        /// State: static<br />
        /// Node: popup
        /// </summary>
        public void Popup_Static()
        {
            _popup.PostStateMachineEvent("static");
        }
        
        /// <summary>
        /// State: up<br />
        /// Node: btnStay
        /// </summary>
        public void BtnStay_Up()
        {
            ((ControlNode) _btnStay).PostStateMachineEvent("up");
        }
        
        /// <summary>
        /// State: up<br />
        /// Node: btnBack
        /// </summary>
        public void BtnBack_Up()
        {
            ((ControlNode) _btnBack).PostStateMachineEvent("up");
        }
        
        /// <summary>
        /// State: default<br />
        /// Node: sound_show
        /// </summary>
        public void Sound_show_Default()
        {
            _sound_show.PostStateMachineEvent("default");
        }
        
        /// <summary>
        /// State: play<br />
        /// Node: sound_show
        /// </summary>
        public void Sound_show_Play()
        {
            _sound_show.PostStateMachineEvent("play");
        }
        
        /// <summary>
        /// State: default<br />
        /// Node: sound_btn
        /// </summary>
        public void Sound_btn_Default()
        {
            _sound_btn.PostStateMachineEvent("default");
        }
        
        /// <summary>
        /// State: play<br />
        /// Node: sound_btn
        /// </summary>
        public void Sound_btn_Play()
        {
            _sound_btn.PostStateMachineEvent("play");
        }
        
        protected override void InitializeComponents()
        {
            // The popup node is resolved from the scene root and the other four are searched
            // beneath it, so all four lookups depend on popup being found.
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _btnStay = _popup.FindById<ButtonNode>("btnStay");
            _btnBack = _popup.FindById<ButtonNode>("btnBack");
            _sound_show = _popup.FindById<ControlNode>("sound_show");
            _sound_btn = _popup.FindById<ControlNode>("sound_btn");
            
            // The fields are assigned before the base call, so anything the base initialization
            // triggers can already use them.
            base.InitializeComponents();
        }
    }
}
