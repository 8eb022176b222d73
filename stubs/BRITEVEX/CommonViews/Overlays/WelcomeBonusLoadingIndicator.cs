// Stand-in for the framework's welcome-bonus loading indicator (BRITEVEX.CommonViews.Overlays.WelcomeBonusLoadingIndicator): a
// control over its own scene, shown in a machine's preloader while the machine loads, with the text it is given (txt_loading).
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Overlays
{
    [SceneResource("Common/Loading/sceneWelcomeBonusLoadingIndicator.object")]
    public class WelcomeBonusLoadingIndicator : UIControlV3
    {
        public WelcomeBonusLoadingIndicator(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public string Text { get; private set; }

        public void SetText(string text)
        {
            Text = text;
            var textNode = _sceneObject.FindById<BitmapTextNode>("txt_loading");
            if (textNode != null)
                textNode.Text = text;
        }
    }
}
