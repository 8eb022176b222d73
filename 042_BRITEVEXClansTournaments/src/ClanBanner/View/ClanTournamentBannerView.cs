/*
 * Shows one clan tournament banner with a title, a rank number, a background image and a clan
 * logo, each set by its own method. InitializeComponents looks up the scene nodes by id. The
 * constructor then adds two cached web image nodes, one under the background holder and one under
 * the place items container. Dispose raises Disposing so listeners can detach before the base
 * control is torn down.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ClansTournaments.ClanBanner.View
{
    [SceneResource("Clans/TournamentBanner/sceneTournamentBanner.object", ScreenConstructor.ShowOnRight,
        SceneVersion.V1_0)]
    public class ClanTournamentBannerView : UIControlV3, IClanTournamentBannerView, IPresenterView, IDisposable
    {
        /// <summary>
        /// Starting with an empty handler lets Dispose invoke the event without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        
        private readonly WebImageCachedNode _bannerBackgroundImage;
        private readonly WebImageCachedNode _clanLogoImage;

        
        public ControlNode _bgHolder;
        public BitmapTextNode _positionTxt;
        public ControlNode _imageContainer;
        public MultilineBitmapTextNode _titleTxt;
        public ControlNode _placeItemsContainer;

        public AbstractNode Content => this;

        /// <summary>
        /// The body reads _bgHolder and _placeItemsContainer, so InitializeComponents must already
        /// have set them when it runs.
        /// </summary>
        public ClanTournamentBannerView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            IWebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            _bannerBackgroundImage = new WebImageCachedNode(_bgHolder.Game, webImageLoader, true);
            _clanLogoImage = new WebImageCachedNode(_placeItemsContainer.Game, webImageLoader, true);

            _bgHolder.AddChild(_bannerBackgroundImage);
            _placeItemsContainer.AddChild(_clanLogoImage);
        }

        public void SetTitleText(string text)
        {
            _titleTxt.TextBlockRenderer.Text = text;
        }

        public void SetRank(int rank)
        {
            _positionTxt.TextRenderer.Text = rank.ToString();
        }

        /// <summary>
        /// A null or empty URL leaves the current image unchanged, which is what a banner whose
        /// image asset key was missing receives.
        /// </summary>
        public void SetBackgroundImageUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                _bannerBackgroundImage.LoadAsync(url, "ClanTournamentBannerView");
            }
        }

        public void SetClanLogoImageUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                _clanLogoImage.LoadAsync(url, "ClanTournamentBannerView");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing is raised before base.Dispose, and only on explicit disposal, not from
                // a finalizer path.
                Disposing();
            }
            base.Dispose(disposing);
        }

        protected override void InitializeComponents()
        {
            _bgHolder = _sceneObject.FindById<ControlNode>("BgHolder");
            _positionTxt = _sceneObject.FindById<BitmapTextNode>("positionTxt");
            _imageContainer = _sceneObject.FindById<ControlNode>("imageContainer");
            _titleTxt = _sceneObject.FindById<MultilineBitmapTextNode>("titleTxt");
            // PlaceItemsContainer is searched inside imageContainer, so _imageContainer must be
            // found first.
            _placeItemsContainer = _imageContainer.FindById<ControlNode>("PlaceItemsContainer");
            
            base.InitializeComponents();
        }
    }
}
