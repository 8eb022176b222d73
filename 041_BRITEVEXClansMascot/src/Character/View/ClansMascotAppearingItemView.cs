/*
 * Wraps a nested scene that plays a light animation when an item appears, and exposes itself as a
 * node that callers can place. InitializeComponents finds the light control by id. After that, the
 * play and hide methods and the awaitable start method drive the animation by posting state
 * machine events to that one control.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Lang;
using SF.Common.Bootstrap;
using SF.Common.Localization.Interaction;
using BRITEVEX.Viper.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.View.Controllers;
using BRITEVEX.ClansMascot.UserInterface.Components;

namespace BRITEVEX.ClansMascot.Character.View
{
    [SceneResource(path: "ClansMascot/Main/sceneAppearingItemAnim.object", screenConstructor: ScreenConstructor.NESTED, SceneVersion.V1)]
    public class ClansMascotAppearingItemView: UIControlV3, IClansMascotAppearingItemView
    {
        public ControlNode _lightAnim;

        public ClansMascotAppearingItemView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public AbstractNode GetView => this;
        
        /// <summary>
        /// Returns the task from the async post so callers can await the "play" transition, while
        /// LightAnim_Play posts the same event without waiting.
        /// </summary>
        public Task StartAppearingAnimation() => _lightAnim.PostStateMachineEventAsync("play");
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches only on explicit disposal and not on the finalizer path, then lets the
                // base class release the rest.
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        public void LightAnim_Hide()
        {
            _lightAnim.PostStateMachineEvent("hide");
        }

        public void LightAnim_Play()
        {
            _lightAnim.PostStateMachineEvent("play");
        }



        protected override void InitializeComponents()
        {
            _lightAnim = _sceneObject.FindById<ControlNode>("lightAnim");
            base.InitializeComponents();
        }
    }
}
