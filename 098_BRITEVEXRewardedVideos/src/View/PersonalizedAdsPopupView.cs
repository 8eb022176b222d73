/*
 * Popup asking the player to agree or disagree with personalized ads; it closes with the matching
 * PersonalizedAdsPopupResult, while the privacy-policy button raises an event without closing.
 * InitializeComponents looks up the popup node and its three buttons, and the constructor body
 * then subscribes to them.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.RewardedVideos.View.Interface;

namespace BRITEVEX.RewardedVideos.View
{
    [SceneResource("RewardedVideos/PersonalizedAdsPopup/scenePersonalizedPopup@.object", ScreenConstructor.Default, SceneVersion.V3)]
    public class PersonalizedAdsPopupView : PopupV3<PersonalizedAdsPopupResult>
    {
        /// <summary>
        /// Starts with an empty handler, so the policy click can invoke it without a null check.
        /// </summary>
        public event Action PrivacyPolicyClicked = () => { };

        public ControlNode _personalizedPopup;
        public ButtonNode _agreeBtn;
        public ButtonNode _disagreeBtn;
        public ButtonNode _policyBtn;

        /// <summary>
        /// The body uses the buttons immediately, so it relies on InitializeComponents having
        /// filled them during base construction.
        /// </summary>
        public PersonalizedAdsPopupView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _agreeBtn.Clicked += () => DoClose(PersonalizedAdsPopupResult.Agree);
            _disagreeBtn.Clicked += () => DoClose(PersonalizedAdsPopupResult.Disagree);
            _policyBtn.Clicked += () => PrivacyPolicyClicked();
        }

        protected override void OnBackButton()
        {
            // Back button pressing is restricted for this popup.
        }

        /// <summary>
        /// Each _Up method forwards the "up" state-machine event to its button.
        /// </summary>
        public void AgreeBtn_Up()
        {
            _agreeBtn.PostStateMachineEvent("up");
        }

        public void DisagreeBtn_Up()
        {
            _disagreeBtn.PostStateMachineEvent("up");
        }

        public void PolicyBtn_Up()
        {
            _policyBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // The buttons are searched inside personalizedPopup rather than the scene root, so
            // they must be its descendants in the scene.
            _personalizedPopup = _sceneObject.FindById<ControlNode>("personalizedPopup");
            _agreeBtn = _personalizedPopup.FindById<ButtonNode>("agreeBtn");
            _disagreeBtn = _personalizedPopup.FindById<ButtonNode>("disagreeBtn");
            _policyBtn = _personalizedPopup.FindById<ButtonNode>("policyBtn");

            base.InitializeComponents();
        }
    }
}
