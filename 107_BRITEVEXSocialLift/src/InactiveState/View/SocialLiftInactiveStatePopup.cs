/*
 * Popup view for the inactive-state notices, loaded from the scene resource named in the
 * attribute. InitializeComponents finds the popups container and its child buttons and sound nodes
 * by id; those fields must be set before the constructor body attaches the button handlers.
 * ShowWarn and ShowExcluded drive the container's state machine to the matching visual, and the
 * remaining helpers post raw state names to single nodes. The popup does not close itself on a
 * click: the OK and device back buttons raise CloseClicked for the owner, which then calls
 * CloseView to end the popup with no result.
 */
using SF.Common.UI;
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SocialLift.InactiveState.View
{
    [SceneResource("SocialLiftModule/FloorFeature/InactivePopups/sceneInactivePopups.object")]
    public class SocialLiftInactiveStatePopup : PopupV3<Unit>, ISocialLiftInactiveStatePopup
    {
        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check even
        /// when nothing is subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action CloseClicked = () => { };
        public event Action BackClicked = () => { };
    
        public ControlNode _popups;
        public ButtonNode _btnBack;
        public ButtonNode _btnOk;
        public ControlNode _sound_show;
        public ControlNode _sound_btn;
            
        public SocialLiftInactiveStatePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The lambdas read the event when the click happens, so handlers subscribed after
            // construction are still called.
            _btnBack.Clicked += () => BackClicked();
            _btnOk.Clicked += () => CloseClicked();
        }
    
        public void CloseView()
        {
            DoClose(Unit.Nothing);
        }
    
        public void ShowWarn()
        {
            Popups_ShowWarn();
        }
        
        public void ShowExcluded()
        {
            Popups_ShowExcluded();
        }
    
        /// <summary>
        /// The device back button raises CloseClicked, the same as OK, not BackClicked.
        /// </summary>
        protected override void OnBackButton( )
        {
            CloseClicked();
        }
            
        protected override void Dispose(bool disposing)
        {
            // Disposing is raised only on explicit disposal, not on the finalizer path.
            if (disposing)
            {
                Disposing();
            }
    
            base.Dispose(disposing);
        }
            
        /// <summary>
        /// Each string must match a state machine event defined in the scene for that node.
        /// </summary>
        public void Popups_Default( ) => _popups.PostStateMachineEvent("default");
        public void Popups_ShowWarn( ) => _popups.PostStateMachineEvent("showWarn");
        public void Popups_StaticWarn( ) => _popups.PostStateMachineEvent("staticWarn");
        public void Popups_ShowExcluded( ) => _popups.PostStateMachineEvent("showExcluded");
        public void Popups_StaticExcluded( ) => _popups.PostStateMachineEvent("staticExcluded");
        
        public void BtnBack_Up( ) => _btnBack.PostStateMachineEvent("up");

        public void BtnOk_Up( ) => _btnOk.PostStateMachineEvent("up");
        
        public void Sound_show_Default( ) => _sound_show.PostStateMachineEvent("default");
        public void Sound_show_Play( ) => _sound_show.PostStateMachineEvent("play");
        
        public void Sound_btn_Default( ) => _sound_btn.PostStateMachineEvent("default");
        public void Sound_btn_Play( ) => _sound_btn.PostStateMachineEvent("play");
        
        protected override void InitializeComponents()
        {
            _popups = _sceneObject.FindById<ControlNode>("popups");
            // The buttons and sound nodes are searched inside the popups container, not the whole
            // scene.
            _btnBack = _popups.FindById<ButtonNode>("btnBack");
            _btnOk = _popups.FindById<ButtonNode>("btnOk");
            _sound_show = _popups.FindById<ControlNode>("sound_show");
            _sound_btn = _popups.FindById<ControlNode>("sound_btn");
            base.InitializeComponents();
        }
    }
}
