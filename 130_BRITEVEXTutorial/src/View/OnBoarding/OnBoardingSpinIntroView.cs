/*
 * Wraps the spin-intro onboarding scene by finding the intro container and spin button by id,
 * posting "show" to the container when built, and raising SpinBtnClick only on the first button
 * click.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using System;
using static Monosyne.Ext.NodeExtensions;

namespace BRITEVEX.Tutorial.View.OnBoarding
{
    [SceneResource("Onboarding/Tutorial/sceneSpinIntro@.object", ScreenConstructor.Buffered, ContentSystem.Scenes.SceneVersion.V3)]
    public class OnBoardingSpinIntroView : UIControlV3
    {
        /// <summary>
        /// The empty default handler lets SpinBtnClick be invoked even when nobody has subscribed.
        /// </summary>
        public event Action SpinBtnClick = delegate { };

        public ControlNode _intro_container;
        public ButtonNode _spinBtn;

        public OnBoardingSpinIntroView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The constructor needs _spinBtn and _intro_container to be set already, or these
            // calls would fail.
            _spinBtn.Clicked += OnSpinBtnClick;
            Intro_container_Show();
        }

        private void OnSpinBtnClick()
        {
            // Unsubscribing first means later clicks on this view raise nothing.
            _spinBtn.Clicked -= OnSpinBtnClick;
            SpinBtnClick();
        }

        public void Intro_container_Default()
        {
            _intro_container.PostStateMachineEvent("default");
        }

        public void Intro_container_Show()
        {
            _intro_container.PostStateMachineEvent("show");
        }

        public void SpinBtn_Up()
        {
            _spinBtn.PostStateMachineEvent("up");
        }
        protected override void InitializeComponents()
        {
            _intro_container = _sceneObject.FindById<ControlNode>("intro_container");
            // The button is searched only inside intro_container, so it must sit under that node
            // in the scene.
            _spinBtn = _intro_container.FindById<ButtonNode>("spinBtn");
            base.InitializeComponents();
        }
    }
}
