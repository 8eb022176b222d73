/*
 * Informational popup with two buttons. The "got it" button closes it with no value, and the
 * support button raises OnBtnSupportClicked for its owner to handle. InitializeComponents binds
 * the button and label fields from the scene by id. The constructor wires click handlers on those
 * nodes, so they must already be set when its body runs.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using SF.Common.UI;
using System;
using ContentSystem.Scenes;

namespace BRITEVEX.AgeConsent.View
{
    [SceneResource("Popups/AgeConsent/AgeConsentDeclinedPopup.object", ScreenConstructor.CreateWithUIContainer)]
    public class AgeConsentDeclinedPopup : PopupV3<Unit>
    {
        public ButtonNode _btn_gotIt;
        public ButtonNode _btn_support;
        public BitmapTextNode _txt_gotIt;
        public BitmapTextNode _txt_support;
        
        /// <summary>
        /// Starts with an empty handler, so raising it is never null.
        /// </summary>
        public event Action OnBtnSupportClicked = () => { };

        public AgeConsentDeclinedPopup(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _btn_gotIt.Clicked += () =>
            {
                DoClose(Unit.Nothing);
            };

            _btn_support.Clicked += () => { OnBtnSupportClicked(); };
        }

        /// <summary>
        /// Empty override: the back button does nothing, so only the "got it" button closes the
        /// popup.
        /// </summary>
        protected override void OnBackButton() { }

        public void Btn_gotIt_Up()
        {
            _btn_gotIt.PostStateMachineEvent("up");
        }

        public void Btn_gotIt_Dis()
        {
            _btn_gotIt.PostStateMachineEvent("dis");
        }

        public void Btn_support_Up()
        {
            _btn_support.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _btn_gotIt = _sceneObject.FindById<ButtonNode>("btn_gotIt");
            _btn_support = _sceneObject.FindById<ButtonNode>("btn_support");
            // Label nodes are looked up inside their buttons, not across the whole scene.
            _txt_gotIt = _btn_gotIt.FindById<BitmapTextNode>("txt_gotIt");
            _txt_support = _btn_support.FindById<BitmapTextNode>("txt_support");

            base.InitializeComponents();
        }
    }
}
