/*
 * Header for a set shown in the archive. It keeps the base header's logo image and adds one text
 * line, filled by formatting the set's album id into a text resource. UpdateData refreshes the
 * logo through the base first and then rewrites the text. InitializeComponents finds the logo
 * container and the text node before the base initialization runs.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCards.Set.UI
{
    [SceneResource("SlotoCards/Set/sceneArchiveSetHeader@.object", ScreenConstructor.V3)]
    public class SlotoCardsArchiveSetHeader : SlotoCardsSetHeaderBase
    {
        public ControlNode _logoContainer;
        public BitmapTextNode _logoTxt;

        public SlotoCardsArchiveSetHeader(ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader,
            SlotoCardsUrlResolver slotoCardsUrlResolver) : base(rootNode, contentManager, webImageLoader, slotoCardsUrlResolver)
        {
        }

        public override void UpdateData(SetModel setModel)
        {
            base.UpdateData(setModel);
            UpdateLogoText(setModel);
        }

        private void UpdateLogoText(SetModel setModel)
        {
            // The album id is inserted into the resource's format placeholder, so the text follows
            // the set's album on each update.
            _logoTxt.TextRenderer.Text = string.Format(AppResources.SlotoCardsArchiveHeaderText, setModel.AlbumId);
        }

        protected override ContainerNode LogoContainer => _logoContainer;

        protected override void InitializeComponents()
        {
            _logoContainer = _sceneObject.FindById<ControlNode>("LogoContainer");
            _logoTxt = _sceneObject.FindById<BitmapTextNode>("LogoTxt");
            base.InitializeComponents();
        }
    }
}
