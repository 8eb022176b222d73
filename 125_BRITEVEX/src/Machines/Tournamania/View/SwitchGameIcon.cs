/*
 * Wraps a game icon from the factory as a fixed-size item for a scroll list. The constructor
 * records the scene node's bounding size as the item size and attaches the inner icon's view under
 * the PlaceItem node. SetData marks each incoming model as Tournamania before passing it on to the
 * inner icon.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Games.API.View;
using GameIconViewModel = BRITEVEX.Games.API.GameIcon.GameIconViewModel;

namespace BRITEVEX.Machines.Tournamania.View
{
    [SceneResource("IngameTournamania/sceneGameItem@.object", ScreenConstructor.BottomLayerA, SceneVersion.V3)]
    public class SwitchGameIcon : ScrollItemNode, IDataView<GameIconViewModel>, IScrollItem
    {
        private readonly Size _itemSize;
        private readonly IGameIconNode _innerGameIcon;

        public ControlNode _iconContainer;
        public ControlNode _placeItem;

        public SwitchGameIcon(ContainerNode node, IGameIconFactory gameIconFactory, IHierarchicContentManager contentManager) :
            base(node, contentManager)
        {
            // The size is captured once here, so later changes to the node's bounds do not change
            // ItemSize.
            _itemSize = node.BoundingRect.Size();
            _innerGameIcon = gameIconFactory.CreateIcon();

            _placeItem.AddChild(_innerGameIcon.ViewContainer);
        }

        public override Size ItemSize => _itemSize;

        public void SetData(GameIconViewModel model, int tag)
        {
            // This changes the caller's model object itself, and the tag argument is not used.
            model.IsTournamania = true;
            _innerGameIcon.SetData(model);
        }

        protected override void InitializeComponents()
        {
            _iconContainer = _sceneObject.FindById<ControlNode>("IconContainer");
            _placeItem = _iconContainer.FindById<ControlNode>("PlaceItem");
            base.InitializeComponents();
        }
    }
}
