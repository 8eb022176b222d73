/*
 * Scene-backed view for a clan image banner. It finds the Banner and imageContainerHolder nodes in
 * the loaded scene and adds a web image node to the holder. On request it loads a background image
 * into that node, and it raises Disposing before its own disposal.
 */
using BRITEVEX.Presenters.Presenter;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using System;
using Monosyne.Components;

namespace BRITEVEX.InApp.ClanBanner.View
{
    [SceneResource("Clans/ImageContainer/sceneImageContainer.object", ScreenConstructor.ClansLobby, SceneVersion.V3)]
    public class ClanImageBannerView : UIControlV3, IClanImageBannerView
    {
        private readonly WebImageNode _bannerBackgroundImage;
        
        public ControlNode _banner;
        public ControlNode _imageContainerHolder;
        
        public ClanImageBannerView(ContainerNode rootNode, IHierarchicContentManager contentManager, IWebImageLoader loader)
            : base(rootNode, contentManager)
        {
            // The body relies on _imageContainerHolder, which only InitializeComponents assigns,
            // so that method must have run during base construction.
            _bannerBackgroundImage = new WebImageNode(_imageContainerHolder.Game, loader, true);
            _imageContainerHolder.AddChild(_bannerBackgroundImage);
        }

        public AbstractNode Content => this;

        public event Action Disposing = () => {};

        public void SetBackgroundImageUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                // The load is started but not awaited; a null or empty URL leaves the image
                // untouched.
                _bannerBackgroundImage.LoadImageAsync(url);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Raised only for explicit disposal, and before base disposal runs.
                Disposing();
            }

            base.Dispose(disposing);
        }

        protected override void InitializeComponents()
        {
            _banner = _sceneObject.FindById<ControlNode>("Banner");
            _imageContainerHolder = _banner.FindById<ControlNode>("imageContainerHolder");

            base.InitializeComponents();
        }
    }
}
