/*
 * Lays out and reveals the item icons of the inventory popup. SetData stores the parameters and
 * presenters, places the icons in one fanned row (or in two rows above five icons), applies the
 * non-regular setup, and only then subscribes to the items holder becoming ready. Once the holder
 * is ready, icons appear one by one 50 ms apart. In non-regular popups the active item is then
 * marked collected after 300 ms, with confetti when the last item was collected. Opening the popup
 * shows the view, then the promoted label when boosted, and then initialises the buttons.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using SF.Common;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Auctions.View.InventoryConfig;
using BRITEVEX.Auctions.View.Popup.Interface;
using Monosyne.Ext;

namespace BRITEVEX.Auctions.View.Presenter
{
    public class AuctionsInventoryPresenter : PresenterBase<IAuctionsInventoryPopup>
    {
        const int MinIconsInTopRow = 4;
        const int MaxIconsInTopRow = 5;
        const int RotationPerPosition = 5;
        const int ShowingItemDelayMs = 50;
        const int ShowingActiveItemDelayMs = 300;
        const int AutoCloseIntervalMs = 3000;

        AuctionsInventoryItemPresenter[] _itemPresenters;
        AuctionsInventoryItemPresenter[] _topRowIcons;
        AuctionsInventoryItemPresenter[] _bottomRowIcons;

        AuctionsInventoryParameters _parameters;

        /// <summary>
        /// The size properties read the first presenter's view, so they need at least one
        /// presenter, and every icon is laid out with the first icon's size.
        /// </summary>
        int ItemWidth => _itemPresenters[0].ViewContainer.BoundingRect.Width;
        int ItemHeight => _itemPresenters[0].ViewContainer.BoundingRect.Height;
        /// <summary>
        /// The gap between icons is a third of an icon's width. The second row sits one icon height
        /// plus one gap below the first row.
        /// </summary>
        int SpaceBetweenItems => ItemWidth / 3;
        int BottomLineShift => ItemHeight + SpaceBetweenItems;

        /// <summary>
        /// This is the vertical offset for a single row: half the holder's height minus one icon
        /// height.
        /// </summary>
        int SingleLineShift => View.ItemsHolder.BoundingRect.Height / 2 - ItemHeight;

        /// <summary>
        /// This is false while no parameters have been set.
        /// </summary>
        bool IsRegular => _parameters?.Type == AuctionsInventoryPopupType.Regular;

        /// <summary>
        /// The event starts with an empty handler, so Invoke works even when nothing has
        /// subscribed.
        /// </summary>
        public event Action InfoRequested = () => {};

        public AuctionsInventoryPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.InfoButtonClicked += OnInfoButtonClicked;
            View.Opened += OnOpened;
        }

        public void SetData(AuctionsInventoryParameters parameters, AuctionsInventoryItemPresenter[] itemPresenters)
        {
            _parameters = parameters;
            _itemPresenters = itemPresenters;
            PlaceItems();
            SetupUnCommonStates();
            View.ItemsHolderReady += OnItemsHolderReady;
        }

        void OnInfoButtonClicked()
        {
            InfoRequested.Invoke();
        }

        void OnOpened()
        {
            View.Show()
                .Then(TryShowPromotedLabel)
                .Then(View.InitButtons);
        }

        void TryShowPromotedLabel()
        {
            if (_parameters.InfoModel.IsBoosted)
            {
                View.ShowPromoted();
            }
        }

        void SetupUnCommonStates()
        {
            // Regular popups keep all icons and buttons. The other popup types hide the active
            // icon and the buttons, and they close automatically after three seconds.
            if (IsRegular)
            {
                return;
            }

            HideActiveIcon();
            View.SetAutoCloseInterval(AutoCloseIntervalMs);
            View.HideButtons();
        }

        void HideActiveIcon()
        {
            // The match is by item id. If several presenters share the id, the last one is used.
            // When nothing matches, all icons stay as they are.
            AuctionsInventoryItemPresenter lastIcon = _itemPresenters
                .LastOrDefault(item => item.ItemId == _parameters.ActiveItemId);

            if (lastIcon != null)
            {
                lastIcon.SetHiddenState();
            }
        }

        void PlaceItems()
        {
            // Six or more icons are split over two rows.
            if (_itemPresenters.Length > MaxIconsInTopRow)
            {
                PlaceIconsIntoMultiline();
                return;
            }

            PlaceIconsIntoSingleLine();
        }

        void PlaceIconsIntoSingleLine()
        {
            AlightIconsInRow(_itemPresenters, SingleLineShift);
        }

        void AlightIconsInRow(AuctionsInventoryItemPresenter[] presenters, int initialShiftY)
        {
            // The flag is set when the count is odd. For an even count, indexes at or past the
            // middle are moved up by one, so the offsets from the middle skip zero and stay
            // symmetric.
            bool isEven = presenters.Length % 2 > 0;
            // This centers the row. For example, with a 1000-wide holder, 120-wide icons, a gap of
            // 40 and four icons, the first icon starts at (1000 - 480 - 120) / 2 = 200.
            int initialShift =
                (View.ItemsHolder.BoundingRect.Width - ItemWidth * presenters.Length -
                 SpaceBetweenItems * (presenters.Length - 1)) / 2;

            int middleOfTheList = (int)Math.Floor((double)presenters.Length / 2);
            for (int i = 0; i < presenters.Length; i++)
            {
                int shiftX = initialShift + i * (SpaceBetweenItems + ItemWidth);
                int skipped = i;
                if (!isEven && i >= middleOfTheList)
                {
                    skipped = i + 1;
                }

                // Four icons get offsets -2, -1, 1 and 2, which gives rotations of -10, -5, 5 and
                // 10, and vertical shifts of 2, 1, 1 and 2 half-gaps. Five icons get offsets -2 to
                // 2, so the middle icon is neither rotated nor shifted.
                int shiftY = initialShiftY + Math.Abs(skipped - middleOfTheList) * SpaceBetweenItems / 2;
                int rotation = (skipped - middleOfTheList) * RotationPerPosition;
                PlaceIcon(presenters[i], rotation, shiftX, shiftY);
            }
        }

        void PlaceIcon(AuctionsInventoryItemPresenter icon, int rotation, int shiftX, int shiftY)
        {
            View.ItemsHolder.AddChild(icon.ViewContainer);
            var model = icon.ViewContainer.TransformModel;
            // The shifts are added to the icon's existing position, and then the icon's skew
            // values are subtracted from that position.
            model.PositionX += shiftX;
            model.PositionY += shiftY;
            model.Angle = rotation;
            model.PositionX -= model.SkewX;
            model.PositionY -= model.SkewY;
        }

        void PlaceIconsIntoMultiline()
        {
            // Six to eight icons put four in the top row, and nine or more put five. For example,
            // nine icons split into five and four.
            int topRowSize = _itemPresenters.Length - MinIconsInTopRow > MinIconsInTopRow
                ? MaxIconsInTopRow
                : MinIconsInTopRow;

            int bottomRowSize = _itemPresenters.Length - topRowSize;
            _topRowIcons = _itemPresenters.Take(topRowSize).ToArray();
            _bottomRowIcons = _itemPresenters.Skip(topRowSize).Take(bottomRowSize).ToArray();
            AlightIconsInRow(_topRowIcons, 0);
            AlightIconsInRow(_bottomRowIcons, BottomLineShift);
        }

        async void OnItemsHolderReady()
        {
            // A single row never fills the top-row array, so in that case all icons are shown in
            // order.
            if (_topRowIcons.IsNullOrEmpty())
            {
                ShowItems(_itemPresenters);
            }
            else
            {
                // The first top icon is shown before the delay. The rest of the top row and the
                // whole bottom row are then started without awaiting, so both rows reveal side by
                // side, each in 50 ms steps.
                _topRowIcons.First().View.Show();
                await ShowingItemDelay();
                ShowItems(_topRowIcons.Skip(1).Take(_topRowIcons.Length - 1).ToArray());
                ShowItems(_bottomRowIcons);
            }

            // This is started without awaiting, so the active item's 300 ms wait runs alongside
            // the remaining reveals.
            ShowActiveIcon();
        }

        async Task ShowActiveIcon()
        {
            if (IsRegular)
            {
                return;
            }

            AuctionsInventoryItemPresenter activeItem = _itemPresenters
                .LastOrDefault(item => item.ItemId == _parameters.ActiveItemId);

            if (activeItem != null)
            {
                await Task.Delay(ShowingActiveItemDelayMs);
                activeItem.SetCollected();
                if (_parameters.Type == AuctionsInventoryPopupType.LastItemCollected)
                {
                    View.ShowConfetti();
                }
            }
        }

        async Task ShowItems(AuctionsInventoryItemPresenter[] list)
        {
            foreach (var c in list)
            {
                c.View.Show();
                await ShowingItemDelay();
            }
        }

        Task ShowingItemDelay()
        {
            return Task.Delay(ShowingItemDelayMs);
        }

        protected override void OnViewDispose()
        {
            View.ItemsHolderReady -= OnItemsHolderReady;
            View.InfoButtonClicked -= OnInfoButtonClicked;
            View.Opened -= OnOpened;
            base.OnViewDispose();
        }
    }
}
