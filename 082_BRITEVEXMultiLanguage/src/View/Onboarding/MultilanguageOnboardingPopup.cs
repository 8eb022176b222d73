/*
 * Onboarding popup loaded from a scripted scene, with several text nodes and one touch area. Any
 * touch on that area is accepted and reported as a parameterless Clicked event. The handler is
 * attached in the constructor and detached when the popup is disposed.
 */
using System;
using ContentSystem.Scenes;
using SF.Common.UI;
using BRITEVEX.MultiLanguage.View.Onboarding;
using Monosyne;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;

namespace BRITEVEX.MultiLanguage.View.Onboarding
{
    [SceneResource("Popups/MultilanguageOnboarding/sceneLocalizationOnboardingPopup@.object", Constructor = ScreenConstructor.Scripted, Version = SceneVersion.V3)]
    public class MultilanguageOnboardingPopup : PopupV3<Unit>, IMultilanguageOnboardingView
    {
        /// <summary>
        /// Starts with an empty handler, so Clicked can be raised when no one has subscribed.
        /// </summary>
        public event Action Clicked = () => { };

        public WidgetNode _touchElement;
        public BitmapTextNode _txt_about;
        public BitmapTextNode _txt_language;
        public BitmapTextNode _txt_settings;
        public BitmapTextNode _txt_rateUs;
        public MultilineBitmapTextNode _txt_messageTap;
        public MultilineBitmapTextNode _txt_title;

        public MultilanguageOnboardingPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _touchElement.TouchEvent += OnTouch;
        }
        
        private void OnTouch(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            // The touch is accepted before Clicked is raised, so handlers run with it already
            // marked as accepted.
            touchEvent.Accept();
            Clicked();
        }
        
        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose detaches the touch handler; the base dispose runs in either
            // case.
            if (disposing)
            {
                _touchElement.TouchEvent -= OnTouch;
            }

            base.Dispose(disposing);
        }

        protected override void InitializeComponents()
        {
            // _touchElement must be found here, because the constructor subscribes to it right
            // after.
            _touchElement = _sceneObject.FindById<WidgetNode>("touchElement");
            _txt_about = _sceneObject.FindById<BitmapTextNode>("txt_about");
            _txt_language = _sceneObject.FindById<BitmapTextNode>("txt_language");
            _txt_settings = _sceneObject.FindById<BitmapTextNode>("txt_settings");
            _txt_rateUs = _sceneObject.FindById<BitmapTextNode>("txt_rateUs");
            _txt_messageTap = _sceneObject.FindById<MultilineBitmapTextNode>("txt_messageTap");
            _txt_title = _sceneObject.FindById<MultilineBitmapTextNode>("txt_title");
            base.InitializeComponents();
        }
    }
}
