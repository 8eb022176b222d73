/*
 * Hosts one swappable map view inside a rolling map frame and animates the frame as content is
 * replaced. Views are added to containerMap or soft-removed from it. The map node's state machine
 * is driven either with awaited roll animations or by jumping straight to the opened state.
 */
using ContentSystem;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Adventures.Events;
using System.Threading.Tasks;

namespace BRITEVEX.Adventures.View.Map
{
    [SceneResource("Adventures/Map/sceneMapContainer@.object", ScreenConstructor.Native, SceneVersion.Version3)]
    public class AdventuresMapContainerView : UIControlV3
    {
        public ControlNode _map;
        public ContainerNode _containerMap;

        public AdventuresMapContainerView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public async Task ClearViewWithAnimation()
        {
            // The roll-down is awaited before children are removed, so the old view stays visible
            // while the map closes.
            await _map.PostStateMachineEventAsync("rollDown");
            _containerMap.RemoveAllChildren(ComponentRemoveMode.SoftDelete);
        }

        public async Task SetupViewWithAnimation(AbstractNode viewNode)
        {
            // The view is attached before unrolling, so the animation reveals the new content
            // rather than an empty container.
            _containerMap.AddChild(viewNode);
            await _map.PostStateMachineEventAsync("unroll");
        }
        public void SetupView(AbstractNode viewNode)
        {
            _containerMap.AddChild(viewNode);
            // Jumps straight to the opened state without playing the unroll, so the view is shown
            // at once.
            Map_Opened();
        }

        public void Map_Static()
        {
            _map.PostStateMachineEvent("static");
        }

        public void Map_Unroll()
        {
            _map.PostStateMachineEvent("unroll");
        }

        public void Map_RollDown()
        {
            _map.PostStateMachineEvent("rollDown");
        }

        public void Map_Opened()
        {
            _map.PostStateMachineEvent("opened");
        }

        protected override void InitializeComponents()
        {
            _map = _sceneObject.FindById<ControlNode>("map");
            _containerMap = _map.FindById<ContainerNode>("containerMap");
            base.InitializeComponents();
        }
    }
}
