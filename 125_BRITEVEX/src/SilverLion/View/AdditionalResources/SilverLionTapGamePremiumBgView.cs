/*
 * Wraps the landscape premium background scene. After the scene loads, it finds the bg_container
 * node and drives it by posting named events to that node's state machine. Each public method
 * posts one event and returns without waiting for the animation. StartIntroAnim posts the same
 * intro event as Bg_container_Intro.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
    
namespace BRITEVEX.SilverLion.View.AdditionalResources
{
    [SceneResource("TappingGame/SilverLion/PremiumRaundContent/sceneBgPremium.object", ScreenConstructor.Landscape)]
    public class SilverLionTapGamePremiumBgView : UIControlV3
    {
        #region Nodes
        public ControlNode _bg_container;
        #endregion Nodes

        public SilverLionTapGamePremiumBgView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void StartIntroAnim()
        {
            Bg_container_Intro();
        }

        public void Bg_container_Static()
        {
            _bg_container.PostStateMachineEvent("static");
        }

        public void Bg_container_Intro()
        {
            _bg_container.PostStateMachineEvent("intro");
        }

        public void Bg_container_Shake()
        {
            _bg_container.PostStateMachineEvent("shake");
        }

        public void Bg_container_CloseTotem()
        {
            _bg_container.PostStateMachineEvent("closeTotem");
        }

        public void Bg_container_OpenTotem()
        {
            _bg_container.PostStateMachineEvent("openTotem");
        }

        public void Bg_container_StaticOpen()
        {
            _bg_container.PostStateMachineEvent("staticOpen");
        }

        /// <summary>
        /// The node is assigned before the base method runs, so anything the base initialisation
        /// triggers can already use _bg_container.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bg_container = _sceneObject.FindById<ControlNode>("bg_container");

            base.InitializeComponents();
        }
    }
}
