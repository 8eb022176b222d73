/*
 * Shared base for set headers. It owns one logo image node and fills it from the set's title logo
 * URL template. Subclasses provide the container through LogoContainer and add their own content
 * in overrides of UpdateData. WithPlaceHolder attaches the header to a holder once. SetActive
 * shows or hides the whole header.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.Set.UI
{
    public abstract class SlotoCardsSetHeaderBase : UIControlV3, ISlotoCardsSetHeader, IDisposable
    {
        protected readonly WebImageLoader WebImageLoader;
        protected readonly SlotoCardsUrlResolver SlotoCardsUrlResolver;
        /// <summary>
        /// Created in the constructor but attached only on the first UpdateData, because the
        /// container comes from the subclass.
        /// </summary>
        private readonly WebImageNode _logoImage;

        protected abstract ContainerNode LogoContainer { get; }

        protected SlotoCardsSetHeaderBase(ContainerNode rootNode, 
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader,
            SlotoCardsUrlResolver slotoCardsUrlResolver) : base(rootNode, contentManager)
        {
            WebImageLoader = webImageLoader;
            SlotoCardsUrlResolver = slotoCardsUrlResolver;
            _logoImage = new WebImageNode(Game, WebImageLoader, true) { SuppressEarlyClean = true };
        }

        public virtual void UpdateData(SetModel setModel)
        {
            UpdateLogoImage(setModel);
        }

        public ISlotoCardsSetHeader WithPlaceHolder(ContainerNode holder)
        {
            // Attaches only while the header has no parent, so later calls keep the first holder
            // and still return the header.
            if (Parent == null)
            {
                holder.AddChild(this);
            }

            return this;
        }

        public void SetActive(bool active)
        {
            Hidden = !active;
        }

        private void UpdateLogoImage(SetModel setModel)
        {
            // The node is attached once, and later updates only change its URL.
            if (_logoImage.Parent == null)
            {
                LogoContainer.AddChild(_logoImage);
            }

            // The template is passed through the resolver's mobile-postfix method, so the image
            // URL is the resolver's output, not the raw template.
            _logoImage.Url = SlotoCardsUrlResolver.GetImageUrlWithMobileUrlPostfix(setModel.TitleLogoUrlTemplate);
        }
    }
}
