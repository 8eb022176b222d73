/*
 * Coins field view built from a scene resource. InitializeComponents finds the text and image
 * nodes by id, and SetCoinsAmount writes a comma-separated amount into the text.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.InApp.API.View;

namespace BRITEVEX.InApp.View
{
    [SceneResource("Popups/LobbyPopups/sceneInAppCoinsField@.object", ScreenConstructor.UI, SceneVersion.V3)]
    public class InAppCoinsContainerItem : UIControlV3, IInAppCoinsContainerItem
    {
        public BitmapTextNode _coinsTxt;
        public ControlNode _coinsImg;

        public InAppCoinsContainerItem(ContainerNode rootNode, IHierarchicContentManager contentManager) 
            : base(rootNode, contentManager)
        {
        }

        public AbstractNode View => this;

        public void SetCoinsAmount(double coinsAmount)
        {
            // Requires InitializeComponents to have run first, because _coinsTxt is only assigned
            // there.
            _coinsTxt.TextLineRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        protected override void InitializeComponents()
        {
            _coinsTxt = _sceneObject.FindById<BitmapTextNode>("coinsTxt");
            _coinsImg = _sceneObject.FindById<ControlNode>("coinsImg");
            base.InitializeComponents();
        }
    }
}
