/*
 * Builds the album header: the album logo, either a reward line or a congratulations message, and,
 * for albums that are not puzzle albums, a branded banner image. UpdateData first lets the base
 * class set the logo, then moves the text container's state machine to the completed or the reward
 * state, then sets the banner URL. InitializeComponents fills the node fields from the scene,
 * looking up children through their parents, and then calls the base initialization. The
 * constructor subscribes to _backBtn right after base construction, so those lookups must already
 * have run by then.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.Settings;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCards.Album.UI
{
    /// <summary>
    /// The same class serves both the regular and the puzzle header scene files listed here.
    /// </summary>
    [SceneResource("SlotoCards/Album/sceneAlbumHeader@.object", ScreenConstructor.CreateInQueue)]
    [MultiSceneResource("SlotoCards/Album/sceneAlbumHeader@.object", "SlotoCards/Album/sceneAlbumHeaderPuzzle@.object")]
    public class SlotoCardsAlbumHeader : SlotoCardsAlbumHeaderBase
    {
        private WebImageNode _brandedHeaderImageNode;
        public ControlNode _brandedBanner;
        public ControlNode _collectionLogoContainer;
        public ControlNode _albumTxtContainer;
        public ButtonNode _backBtn;
        public RenderTargetNode _amount;
        public BitmapTextNode _completeToWin_txt;
        public BitmapTextNode _amountTxt;
        
        public SlotoCardsAlbumHeader(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, SlotoCardsUrlResolver slotoCardsUrlResolver) : base(rootNode, contentManager, webImageLoader, slotoCardsUrlResolver)
        {
            // The lambda reads _goToGalleryClicked at click time, so handlers added later through
            // GoToGalleryClicked still run; subscribing the field directly would capture only the
            // handlers present now.
            _backBtn.Clicked += () => _goToGalleryClicked();
        }

        public override void UpdateData(AlbumModel albumModel)
        {
            base.UpdateData(albumModel);
            UpdateStatus(albumModel);

            // Puzzle albums skip the banner entirely, so for them the branded image node is never
            // created.
            if (!CollectiblesSettings.IsPuzzleAlbum(albumModel.Id))
            {
                UpdateBrandedHeaderImage(albumModel);
            }
        }

        private void UpdateBrandedHeaderImage(AlbumModel albumModel)
        {
           // The banner node is created and attached once, on first use; later updates only change
           // its Url.
           if(_brandedHeaderImageNode == null)
            {
                _brandedHeaderImageNode = new WebImageNode(Game, WebImageLoader, true) { SuppressEarlyClean = true };
                _brandedBanner.AddChild(_brandedHeaderImageNode);
            }
            // The completion flag goes to the resolver, so the banner URL can differ for completed
            // and incomplete albums.
            _brandedHeaderImageNode.Url = SlotoCardsUrlResolver.GetBrandedAlbumLogoUrl(albumModel.TitleLogoUrlTemplate, albumModel.IsAlbumComplete());
        }

        private void UpdateStatus(AlbumModel albumModel)
        {
            // A completed album shows only the congratulations state, and its reward and name
            // texts are left unchanged.
            if (albumModel.IsAlbumComplete())
            {
                AlbumTxtContainer_ShowCongratulations();
            }
            else
            {
                UpdateWinAmount(albumModel);
            }
            
        }

        private void UpdateWinAmount(AlbumModel albumModel)
        {
            // The reward is formatted with ToCommaSeparatedString and then inserted into the
            // localized reward template.
            string winAmountInCoins = TypeExtensions.ToCommaSeparatedString(albumModel.Reward);

            AlbumTxtContainer_ShowAmount();
            // The amount text is set after the container is switched to the amount state, so the
            // texts are filled whichever state was shown before.
            _amountTxt.TextLineRenderer.Text = string.Format(AppResources.SlotoCards_AlbumReward, winAmountInCoins);
            _completeToWin_txt.TextLineRenderer.Text = string.Format(AppResources.SlotoCards_AlbumHeaderHeaderToWin, albumModel.Name);
        }

        /// <summary>
        /// Gives the base class the container that receives the album logo image.
        /// </summary>
        protected override ControlNode LogoContainer => _collectionLogoContainer;

        public void AlbumTxtContainer_ShowAmount()
        {
            _albumTxtContainer.PostStateMachineEvent("ShowAmount");
        }

        public void AlbumTxtContainer_ShowCongratulations()
        {
            _albumTxtContainer.PostStateMachineEvent("ShowCongratulations");
        }

        public void AlbumTxtContainer_Hide()
        {
            _albumTxtContainer.PostStateMachineEvent("Hide");
        }

        public void BackBtn_NoSoundHover()
        {
            _backBtn.PostStateMachineEvent("noSoundHover");
        }

        public void BackBtn_YesSoundHover()
        {
            _backBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The order matters: _amount is found inside _albumTxtContainer, and _amountTxt inside
        /// _amount, so each parent must be assigned before its children are looked up.
        /// </summary>
        protected override void InitializeComponents()
        {
            _brandedBanner = _sceneObject.FindById<ControlNode>("BrandedBanner");
            _collectionLogoContainer = _sceneObject.FindById<ControlNode>("CollectionLogoContainer");
            _albumTxtContainer = _sceneObject.FindById<ControlNode>("AlbumTxtContainer");
            _backBtn = _sceneObject.FindById<ButtonNode>("BackBtn");
            _amount = _albumTxtContainer.FindById<RenderTargetNode>("Amount");
            _completeToWin_txt = _albumTxtContainer.FindById<BitmapTextNode>("completeToWin_txt");
            _amountTxt = _amount.FindById<BitmapTextNode>("AmountTxt");

            base.InitializeComponents();
        }
    }
}
