/*
 * Drives one small store tile from presenter calls. Show methods post tile state events and write
 * label text, for example a store bonus with its coin amount, or an advertisement image or video.
 * Buy-button clicks and mute-button touches are turned into this view's public events. SetData
 * forwards the first tile content model to subscribers. Dispose removes the handlers that the
 * constructor attached.
 */
using SF.Common.UI;
using BRITEVEX.SlotoStore.Presenter.Tiles.Interfaces;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using static Monosyne.Ext.TypeExtensions;
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Events;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.SlotoStore.View.Tiles
{
    [SceneResource("SlotoStore/Option/sceneSlotoStoreOptionSmall.object", ScreenConstructor.NoOverride, SceneVersion.Default | SceneVersion.Portrait)]
    public partial class SlotoStoreSmallTile : UIControlV3, ISlotoStoreStoreBonusContentView, ISlotoStoreAdvertisementTileView, ISlotoStoreTileView, ISlotoStorePaymentPageTileView, ISlotoStoreDynamicContentTileView
    {
        private readonly Action[] _coinsPackages;
        private readonly Action[] _gemsPackages;

        #region variables and properties

        public string TimerTextHoursMinutes { get { return TxtHoursMinText; } }

        public string TimerTextHours { get { return TxtHoursText; } }

        public string TimerTextMinutes { get { return TxtMinText; } }

        #endregion variables and properties

        #region events

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action<SlotoStoreStoreBonusModel> OnStoreBonusModelReceive = a => { };

        public event Action<SlotoStoreTileContent> OnTileContentReceived = a => { };

        public event Action Disposing = () => { };

        public event Action OnBuyButtonClicked = () => { };

        public event Action BuyClicked = () => { };

        public event Action MuteClicked = () => { };

        public event Action UnMuteClicked = () => { };

        #endregion events


        /// <summary>
        /// The constructor subscribes to _btnBuy, _btnMuteOn and _btnMuteOff, so the lookups in
        /// InitializeComponents must have run by the time the base constructor returns.
        /// </summary>
        public SlotoStoreSmallTile(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _btnBuy.Clicked += OnBuyClicked;
            _btnMuteOn.TouchEvent += BtnMuteOnOnTouchEvent;
            _btnMuteOff.TouchEvent += BtnMuteOffOnTouchEvent;
        }

        #region methods

        /// <summary>
        /// The buy label takes its text from the free label before the state switch, so a bonus
        /// tile shows that label's wording instead of a price.
        /// </summary>
        public void ShowStoreBonus(Double coinRewardAmount)
        {
            _txtBuy.TextRenderer.Text = TxtBtnFreeText;
            Tile_ShowStoreBonus();

            _txtAmount.TextLineRenderer.Text = coinRewardAmount.ToCommaSeparatedString();
        }

        public void HideStoreBonus()
        {
            Tile_CollectedStoreBonus();
        }

        public void UpdateCountDownTimer(String timeToEndText)
        {
         _txtTimer.TextLineRenderer.Text = timeToEndText;
        }

        public ContainerNode GetAdvertisementImageTile()
        {
            Tile_ShowAdvertisementImage();
            return _slotoStoreOptionSmall;
        }

        /// <summary>
        /// Both mute buttons start hidden here. A later SetMutedSoundIcon call shows exactly one of
        /// them.
        /// </summary>
        public ContainerNode GetAdvertisementVideoTile()
        {
            Tile_ShowAdvertisementVideo();

            BtnMuteOn_Hide();
            BtnMuteOff_Hide();

            return _videoHolder;
        }

        #endregion methods

        #region call-backs

        /// <summary>
        /// Only the first entry of TileContentModels is read. The store bonus model is sent first,
        /// then the whole content model, so the view model must hold at least one entry.
        /// </summary>
        public void SetData(SlotoStoreTileViewModel tileViewModel)
        {
            OnStoreBonusModelReceive(tileViewModel.TileContentModels[0].StoreBonusModel);
            OnTileContentReceived(tileViewModel.TileContentModels[0]);
        }

        public void SetBuyButtonColor(Color color)
        {
            _btnBuyBackground.TransformModel.Color = color;
        }

        public void SetMainBenefitIcon(SlotoStoreTileType tileType, Int32 packageSizeIndex)
        {
   
        }

        public void SetAmount(String amountText)
        {
            _txtAmount.TextRenderer.Text = amountText;
        }

        public void SetPrice(String price)
        {
            _txtBuy.TextRenderer.Text = price;
        }

        /// <summary>
        /// With muted true, the mute-off button is shown and enabled, and the mute-on button is
        /// hidden and disabled. With muted false, the reverse holds. Only the visible button can be
        /// pressed.
        /// </summary>
        public void SetMutedSoundIcon(Boolean muted)
        {
            if (muted)
            {
                BtnMuteOff_Up();
                BtnMuteOn_Hide();
            }
            else
            {
                BtnMuteOff_Hide();
                BtnMuteOn_Up();
            }

            _btnMuteOn.Disabled = muted;
            _btnMuteOff.Disabled = !muted;
        }

        #endregion call-backs

        #region events

        /// <summary>
        /// Only an UpEvent raises MuteClicked, and the touch is then captured by this widget. Other
        /// touch event types are ignored.
        /// </summary>
        private void BtnMuteOnOnTouchEvent(WidgetNode widget, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
            {
                MuteClicked();
                touchEvent.Capture(widget);
            }
        }

        private void BtnMuteOffOnTouchEvent(WidgetNode widget, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
            {
                UnMuteClicked();
                touchEvent.Capture(widget);
            }
        }

        /// <summary>
        /// A click raises two events in order: OnBuyButtonClicked first, then BuyClicked.
        /// </summary>
        private void OnBuyClicked()
        {
            OnBuyButtonClicked();
            BuyClicked();
        }

        /// <summary>
        /// The touch handlers are removed on every call. The Clicked handler is removed, and
        /// Disposing is raised, only when disposing is true.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            _btnMuteOn.TouchEvent -= BtnMuteOnOnTouchEvent;
            _btnMuteOff.TouchEvent -= BtnMuteOffOnTouchEvent;

            if (disposing)
            {
                _btnBuy.Clicked -= OnBuyClicked;
                Disposing();
            }

            base.Dispose(disposing);
        }

        #endregion events
    }
}
