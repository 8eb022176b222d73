/*
 * Popup view for running out of picks, loaded from either of the two scene assets named in its
 * attributes. The constructor forwards the buy and collect button clicks to events and puts a web
 * image bubble into its placeholder container. It relies on the button and container fields that
 * InitializeComponents looks up. The setters write strings into bitmap text nodes or post
 * state-machine events that show or hide the old price, the rounds-left panel and the header
 * variant.
 */
using System;
using Autofac;
using ContentSystem.Scenes;
using Linq.Extras;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using SF.Common.Model;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View
{
    [SceneResource(AssetUrl, ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    [MultiSceneResource(SceneVersion.V3, AssetUrl, AssetUrlFromBonusOffering)]
    public partial class PuzzleGameOutOfPicksView : PopupV3<Unit>, IPuzzleGameOutOfPicksView, IExtraInfoBubbleView, IPuzzleGameOutOfPicksRoundsLeftView
    {
        private const string AssetUrl = "MiniGame/Slotocity/Popups/sceneSlotoCityGameOutOfPicksPopup@.object";

        private const string AssetUrlFromBonusOffering = "MiniGame/Celebration/Popups/sceneSlotoCityGameOutOfPicksPopup@.object";

        private readonly WebImageNode _bubbleNode;

        /// <summary>
        /// Both events start with an empty delegate, so the click handlers can raise them even when
        /// nobody has subscribed.
        /// </summary>
        public event Action BuyClicked = delegate { };
        
        public event Action CollectClicked = delegate { };

        public PuzzleGameOutOfPicksView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader loader) : base(node, contentManager)
        {
            _btn_PickOneMore.Clicked += () => BuyClicked();
            _btn_Collect.Clicked += () => CollectClicked();

            // The bubble node is created once and reused. SetBubbleImageUrl changes only its Url.
            _bubbleNode = new WebImageNode(Game, loader, true);
            _placeBubbleContainer.AddChild(_bubbleNode);
        }

        public ContainerNode GemsIndicatorHolder => _gemsIndicatorObject;
        
        public void SetCollectButtonText(string collectStr)
        {
            _btn_CollectnameBtn.TextLineRenderer.Text = collectStr;
        }

        public void SetPicksActive(bool active)
        {
            _btn_PickOneMore.Hidden = !active;
        }

        public void SetPicksCount(string countStr)
        {
            _btn_PickOneMorenameBtn.TextLineRenderer.Text = countStr;
        }

        public void SetPicksPrice(string prizeStr)
        {
            _activateBtnPrice.TextLineRenderer.Text = prizeStr;
        }

        public void SetPicksOldPrice(string prizeStr)
        {
            _txt_wasPrice.TextLineRenderer.Text = prizeStr;
        }

        public void SetPicksOldPriceActive(bool active)
        {
            // True posts "showWas" and false posts "hideWas". The old-price text stays as set, and
            // only its visibility changes.
            if (active)
            {
                WasPrice_ShowWas();
            }
            else
            {
                WasPrice_HideWas();
            }
        }

        public void UpdateHeader(bool value)
        {
            // True shows the "you are out of picks" header, and false shows the "prizes got even
            // better" header.
            if (value)
            {
                TitleOutOfPicksPopup_YouAreOutOfPicks();
            }
            else
            {
                TitleOutOfPicksPopup_PrizesGotEvenBetter();
            }
        }

        public void SetBubbleImageUrl(string url)
        {
            // A null or empty URL is ignored, so the image already shown in the bubble stays.
            if (!url.IsNullOrEmpty())
            {
                _bubbleNode.Url = url;
            }
        }
        

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // When disposing, the view detaches itself from its parent before base disposal.
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Empty override that does not call base, so the back button causes no action from this
        /// view.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        public void SetRoundsLeft(string roundLeft)
        {
            _txt_NumberRoundsPicksLeft.TextLineRenderer.Text = roundLeft;
        }

        public void SetRoundsLeftActive(bool isActive)
        {
            if (isActive)
            {
                RoundsConditionCon_Show();
            }
            else
            {
                RoundsConditionCon_Hide();
            }
        }
    }
}
