/*
 * Shared base for album headers: it exposes the go-to-gallery event, attaches itself to a holder
 * node, and keeps one album-logo web image inside a container that the subclass supplies. The
 * public event adds and removes handlers on a protected delegate field, which subclasses invoke
 * when their own button is clicked. Subclasses override UpdateData and call it first, so the logo
 * is refreshed before their own content.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.SlotoCards.API.Model;
using System;

namespace BRITEVEX.SlotoCards.Album.UI
{
    public abstract class SlotoCardsAlbumHeaderBase : UIControlV3, ISlotoCardsAlbumHeader
    {
        public event Action GoToGalleryClicked
        {
            add { _goToGalleryClicked += value; }
            remove { _goToGalleryClicked -= value; }
        }

        /// <summary>
        /// Starts as an empty lambda, so subclasses can invoke it without a null check even when
        /// nothing is subscribed.
        /// </summary>
        protected Action _goToGalleryClicked = () => { };
        protected readonly WebImageLoader WebImageLoader;
        protected readonly SlotoCardsUrlResolver SlotoCardsUrlResolver;

        private WebImageNode _logoImage;

        protected SlotoCardsAlbumHeaderBase(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, SlotoCardsUrlResolver slotoCardsUrlResolver)
            : base(rootNode, contentManager)
        {
            WebImageLoader = webImageLoader;
            SlotoCardsUrlResolver = slotoCardsUrlResolver;
           
        }
        
        public ISlotoCardsAlbumHeader WithPlaceHolder(ContainerNode holder)
        {
            // The header is added to the holder only if it has no parent, so repeated calls do not
            // add it twice. If it is already attached elsewhere, the holder is ignored.
            if (Parent == null)
            {
                holder.AddChild(this);
            }
           
            return this;
        }

        public virtual void UpdateData(AlbumModel albumModel)
        {
            SetLogoImageUrl(albumModel);
     
        }

        protected abstract ControlNode LogoContainer {get;}

        private void SetLogoImageUrl(AlbumModel albumModel)
        {
            // The logo node is created on the first UpdateData, so LogoContainer must be available
            // by then; later calls only replace the Url.
            if(_logoImage == null)
            {
                _logoImage = new WebImageNode(Game, WebImageLoader, true) { SuppressEarlyClean = true };
                LogoContainer.AddChild(_logoImage);
            }

            _logoImage.Url = SlotoCardsUrlResolver.GetImageUrlWithMobileUrlPostfix(albumModel.TitleLogoUrlTemplate);
        }
    }
}
