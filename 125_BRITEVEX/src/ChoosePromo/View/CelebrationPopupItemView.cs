/*
 * One cell of the celebration grid. It loads the chosen variant's image from a URL into a web
 * image node placed in the scene's "phArea" node. It sizes itself from the preferred size of the
 * "PromoFrame" layout group. The constructor body uses _phArea and _promoFrame directly, so it
 * relies on InitializeComponents having filled them first.
 */
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.GridControl;
using BRITEVEX.ChoosePromo.Model;
using BRITEVEX.Shared.Misc.Extensions;
using SF.Common.Network;
using Monosyne.Content;
using SF.Common.UI.Controls.V3;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

namespace BRITEVEX.ChoosePromo.View
{
    [SceneResource("Popups/ChooseYourPromo/sceneCelebratingFrame.object")]
    public class CelebrationPopupItemView : UIControlV3, IGridDataItem<ChoiceVariantModel>
    {
        private readonly WebImageNode _imageObject;

        public LinearLayoutGroupNode _promoFrame;
        public ControlNode _phArea;

        public CelebrationPopupItemView(ContainerNode rootNode, WebImageLoader webImageLoader, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            _imageObject = new WebImageNode(Game, webImageLoader);
            // Alpha blending lets the transparent parts of the downloaded image show the frame
            // beneath it.
            _imageObject.RenderStates.BlendState = Game.RenderSupport.BlendStatesManager.AlphaBlend;
            _phArea.AddChild(_imageObject);

            _promoFrame.AbstractLayoutGroup.GetElementInfo(out var elementInfo);
            // The preferred width and height are cast to int, which drops any fraction, and become
            // the control's bounding rectangle.
            BoundingRect = new Monosyne.Rectangle(new Monosyne.Size((int)elementInfo.Width.PrefferedSize,(int)elementInfo.Height.PrefferedSize ));
        }

        public void SetData(ChoiceVariantModel data, int row, int column)
        {
            // Row and column are ignored; each cell shows only its model's submitted URL.
            _imageObject.Url = data.SubmittedUrl;
        }

        protected override void InitializeComponents()
        {
            _promoFrame = _sceneObject.FindById<LinearLayoutGroupNode>("PromoFrame");
            _phArea = _promoFrame.FindById<ControlNode>("phArea");
            base.InitializeComponents();
        }
    }
}
