/*
 * Wraps the scene's coins animation node and drives it by posting named events to its state
 * machine, either awaited or fire-and-forget.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Monosyne.Content;

namespace BRITEVEX.Tutorial.View.OnBoarding
{
    [SceneResource("Onboarding/Tutorial/sceneCoinsAnim@.object", ScreenConstructor.Static, SceneVersion.V3)]
    public class OnBoardingProgressCoinsView : UIControlV3
    {
        public ControlNode _coinsAnim;

        public OnBoardingProgressCoinsView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        { }

        /// <summary>
        /// Returns the asynchronous post's task so callers can await the play event, while
        /// CoinsAnim_Play posts the same event without waiting.
        /// </summary>
        public Task ShowCoinsAnimation()
        {
            return this._coinsAnim.PostStateMachineEventAsync("play");
        }

        public void CoinsAnim_Default()
        {
            this._coinsAnim.PostStateMachineEvent("default");
        }

        public void CoinsAnim_Play()
        {
            this._coinsAnim.PostStateMachineEvent("play");
        }

        protected override void InitializeComponents()
        {
            // The node is looked up here, before the base initialization runs; until then
            // _coinsAnim is unset.
            this._coinsAnim = this._sceneObject.FindById<ControlNode>("coinsAnim");
            base.InitializeComponents();
        }
    }
}
