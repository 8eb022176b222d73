/*
 * Drives one podium place in the arena. It fills scene nodes with a clan's name, points, logo and
 * reward, plays either the own-clan or the common-clan animation, and reports taps on the clan
 * button. The constructor takes the nodes and animation callbacks, adds web image nodes for the
 * logo, the two custom reward images and the sku image, and subscribes to the button; Dispose
 * removes that subscription. SetData stores the clan id and ownership flag used to build click
 * events, updates text, logo and animation, and then works out which reward parts to show.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll
{
    public class ClansTournamentsPodiumPlaceComponent
    {
        public int Place { get; }

        public event Action<ITournamentsClanClickedEventModel> ItemClicked = (_) => {};

        private readonly BitmapTextNode _nameTextNode;
        private readonly BitmapTextNode _pointsBalanceTextNode;
        private readonly WebImageNode _logoImageNode;

        private readonly Action _ownClanAnim;
        private readonly Action _commonClanAnim;

        private readonly BitmapTextNode _coinsRewardTextNode;
        private readonly ContainerNode _upperDynamicRewardHolder;
        private readonly AbstractNode _upperDefaultImage;
        private readonly WebImageNode _upperRewardImageNode;
        private readonly ContainerNode _bottomDynamicRewardHolder;
        private readonly AbstractNode _plusSign;
        private readonly ContainerNode _skuContainer;
        private readonly WebImageNode _skuWebImageNode;
        private readonly WebImageNode _bottomRewardImageNode;
        private readonly ButtonNode _clanButton;

        /// <summary>
        /// Stays empty until SetData runs, so a click before any data reports an empty clan id.
        /// </summary>
        private string _clanId = String.Empty;
        private bool _isOwn;

        public ClansTournamentsPodiumPlaceComponent(
            int place,
            BitmapTextNode nameTextNode,
            BitmapTextNode pointsBalanceTextNode,
            ContainerNode imageHolder,
            BitmapTextNode coinsRewardTextNode,
            ContainerNode upperDynamicRewardHolder,
            AbstractNode upperDefaultImage,
            ContainerNode bottomDynamicRewardHolder,
            AbstractNode plusSign,
            ContainerNode skuContainer,
            Action ownClanAnim,
            Action commonClanAnim, 
            IWebImageLoader webImageLoader, 
            ButtonNode clanButton)
        {
            Place = place;
            _nameTextNode = nameTextNode;
            _pointsBalanceTextNode = pointsBalanceTextNode;
            _coinsRewardTextNode = coinsRewardTextNode;
            _upperDynamicRewardHolder = upperDynamicRewardHolder;
            _upperDefaultImage = upperDefaultImage;
            _bottomDynamicRewardHolder = bottomDynamicRewardHolder;
            _plusSign = plusSign;
            _skuContainer = skuContainer;
            _ownClanAnim = ownClanAnim;
            _commonClanAnim = commonClanAnim;
            _clanButton = clanButton;

            // Each web image node is created once here; later SetData calls reuse the same nodes
            // and only change their URLs.
            _logoImageNode = new WebImageNode(imageHolder.Game, webImageLoader, true);
            imageHolder.AddChild(_logoImageNode);

            _upperRewardImageNode = new WebImageNode(upperDynamicRewardHolder.Game, webImageLoader, true);
            upperDynamicRewardHolder.AddChild(_upperRewardImageNode);
            
            _bottomRewardImageNode = new WebImageNode(bottomDynamicRewardHolder.Game, webImageLoader, true);
            bottomDynamicRewardHolder.AddChild(_bottomRewardImageNode);

            _skuWebImageNode = new WebImageNode(_skuContainer.Game, webImageLoader, true);
            _skuContainer.AddChild(_skuWebImageNode);
            
            _clanButton.Clicked += OnClanClicked;
        }

        public void SetData(ClansTournamentsScrollUsualViewData placeData)
        {
            _clanId = placeData.ClanId;
            _isOwn = placeData.IsOwn;
            
            _nameTextNode.TextLineRenderer.Text = placeData.ClanName;
            _pointsBalanceTextNode.TextRenderer.Text = placeData.PointsBalance.ToCommaSeparatedString();
            
            _logoImageNode.Url = placeData.ClanIcon;
            // Exactly one of the two animation callbacks runs on each SetData call, chosen by the
            // IsOwn flag.
            if (_isOwn)
            {
                _ownClanAnim();
            }
            else
            {
                _commonClanAnim();
            }
            UpdateRewards(placeData.Reward);
        }

        public void Dispose()
        {
            _clanButton.Clicked -= OnClanClicked;
        }

        private void OnClanClicked()
        {
            // A fresh event model is built on every click from the values stored by the latest
            // SetData.
            ItemClicked(new TournamentsClanClickedEventModel(_clanId, _isOwn));
        }

        private void UpdateRewards(TournamentsClanRewardScrollViewData placeDataReward)
        {
            UpdateCoinsAmount(placeDataReward.CoinsAmountFormatted);
            UpdateUpperImage(placeDataReward.CustomUpperImageUrl);
            UpdateBottomImage(placeDataReward.CustomBottomImageUrl, placeDataReward.SkuImagesUrls);
        }

        private void UpdateCoinsAmount(string coinsAmountFormatted)
        {
            _coinsRewardTextNode.TextLineRenderer.Text = coinsAmountFormatted;
        }

        private void UpdateUpperImage(string customUpperImageUrl)
        {
            // A non-empty custom URL shows the dynamic holder and hides the default image. A null
            // or empty URL does the reverse and leaves the old URL on the now-hidden node.
            var isHolderVisible = !string.IsNullOrEmpty(customUpperImageUrl);
            if (isHolderVisible)
            {
                _upperRewardImageNode.Url = customUpperImageUrl;
            }
            _upperDynamicRewardHolder.Hidden = !isHolderVisible;
            _upperDefaultImage.Hidden = isHolderVisible;
        }

        private void UpdateBottomImage(string customBottomImageUrl, string[] skuImagesUrls)
        {
            // A custom bottom image takes priority over the sku image; when it is set, the sku
            // parts below are hidden.
            var isBottomImageVisible = !string.IsNullOrEmpty(customBottomImageUrl);
            _bottomDynamicRewardHolder.Hidden = !isBottomImageVisible;
            if (isBottomImageVisible)
            {
                _bottomRewardImageNode.Url = customBottomImageUrl;
            }

            // Now view support only one sku image for podium
            var skuUrl = skuImagesUrls.FirstOrDefault();
            // An empty sku array makes FirstOrDefault return null, which is treated the same as an
            // empty URL.
            var isSkuListVisible = !string.IsNullOrEmpty(skuUrl);
            // The plus sign and sku container follow one rule: they are shown only when there is
            // no custom bottom image and the first sku URL is non-empty. For example, an empty
            // bottom with an sku present shows both, while a set bottom hides both whatever the
            // sku.
            _plusSign.Hidden = isBottomImageVisible || !isSkuListVisible;
            _skuContainer.Hidden = isBottomImageVisible || !isSkuListVisible;
            // When both URLs are empty, every bottom part stays hidden and no image URL is
            // assigned.
            if (!isBottomImageVisible && !string.IsNullOrEmpty(skuUrl))
            {
                _skuWebImageNode.Url = skuUrl;
            }
        }
    }
}
