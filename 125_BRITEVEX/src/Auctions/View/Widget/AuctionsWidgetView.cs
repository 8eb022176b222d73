/*
 * Drives the auction widget on the widget panel and raises click events to its listeners. It fills
 * in the item name, description, images, limit counter, VIP marks and progress bar. Clicks follow
 * a small cycle: SubscribeOnWidgetClick arms the button, and ShowTooltip also arms Show more and a
 * touch hook whose Canceled event means a tap outside. Any click, outside tap, HideTooltip or
 * ResetTooltip unsubscribes the handlers and clears the hook before anything else happens. Rarity
 * numbers 1 to 4 map to slot background states through RarityStates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using ContentSystem.Helpers;
using ContentSystem.Objects;
using ContentSystem.Scenes;
using Core.Utils;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View.Customization;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Auctions.View.Widget
{
    [SceneResource(
        "Auction/Widget/sceneAuctionWidget@.object",
        ScreenConstructor.WidgetPanel,
        SceneVersion.Static)]
    public partial class AuctionsWidgetView : WidgetViewBase<AuctionsWidgetModel>, BRITEVEX.Auctions.View.Popup.Interface.IAuctionsWidget
    {
        /// <summary>
        /// Animation duration per percentage point of change, used by UpdateProgressBar.
        /// </summary>
        private const int ProgressDurationMultiplier = 30;
        private const float HeightMultiplier = 1.3f;

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event Action Disposing = () => {};
        public event Action WidgetViewClicked = () => {};
        public event Action OutOfWidgetViewClicked = () => {};
        public event Action InventoryClicked = () => {};

        private readonly ITouchHookBuilder _touchHookBuilder;

        /// <summary>
        /// Keys are rarities 1 to 4; a rarity outside that range has no entry.
        /// </summary>
        private readonly Dictionary<int, Action> _rarityStates;

        private ITouchHook _touchHook;

        /// <summary>
        /// This is the button position at construction. ShowLimit restores its Y and HideLimit
        /// offsets from it, so repeated calls do not drift.
        /// </summary>
        private readonly Vector2D _position;
        private readonly int _shift;

        public AuctionsWidgetView(ContainerNode node, IHierarchicContentManager contentManager, ITouchHookBuilder touchHookBuilder) :
            base(node, contentManager)
        {
            _touchHookBuilder = touchHookBuilder;

            _rarityStates = new Dictionary<int, Action>
            {
                {1, SetCommonBackground},
                {2, SetRareBackground},
                {3, SetEpicBackground},
                {4, SetLegendaryBackground}
            };

            // Example: a scene 200 high gives (int)(200 * 1.3) = 260, so _shift is 60 and ItemSize
            // is the scene width by 260. The cast truncates, so a height of 101 gives 131.
            var heightIncrease = (int)(_sceneObject.BoundingRect.Height * HeightMultiplier);

            _shift = heightIncrease - _sceneObject.BoundingRect.Height;
            _position = _auctionWidgetBtn.TransformModel.Position;

            ItemSize = new Size(_sceneObject.BoundingRect.Width, heightIncrease);

            // The widget starts with only the button click armed; the tooltip's handlers are added
            // by ShowTooltip.
            SubscribeOnWidgetClick();
        }

        public Dictionary<int, Action> RarityStates => _rarityStates;

        public double Progress => _progressBar.Numeric.Value;

        public double MaxProgress => _progressBar.Numeric.Max;

        public int MaxWidth => _auctionWidgetBtn.TouchableArea.Width + _touchTray.TouchableArea.Width;

        public void SetActiveState()
        {
            AuctionProgress_Active();
        }

        private void CreateTouchHook()
        {
            // Any earlier hook is removed first, so only one hook and one Canceled handler are
            // live at a time.
            ClearTouchHook();

            _touchHook = _touchHookBuilder.Build("AuctionsWidgetView", null);
            _touchHook.AddIgnoredObjects(_showMoreBtn);
            _touchHook.AddCumulative(_auctionWidgetBtn);
            _touchHook.Canceled += OnOutOfWidgetClicked;
        }

        private void OnOutOfWidgetClicked()
        {
            // On an outside tap, handlers and hook are dropped before the event is raised, so a
            // listener may call ShowTooltip again without stacking handlers.
            UnsubscribeFromEvents();
            ClearTouchHook();

            OutOfWidgetViewClicked();
        }

        private void ClearTouchHook()
        {
            if (_touchHook != null)
            {
                _touchHook.Canceled -= OnOutOfWidgetClicked;
                _touchHook.Remove();
            }
        }

        private void OnShowMoreClicked()
        {
            // Show more first runs the widget click path, so listeners get WidgetViewClicked
            // before InventoryClicked.
            OnWidgetClicked();

            InventoryClicked();
        }

        private void OnWidgetClicked()
        {
            // Each click disarms the button, so a second click does nothing until HideTooltip,
            // ShowTooltip or ResetTooltip rearms it.
            UnsubscribeFromEvents();
            ClearTouchHook();

            WidgetViewClicked();
        }

        /// <summary>
        /// Unlike the plain state wrappers, this returns the post's Task so that callers can await
        /// the complete animation.
        /// </summary>
        public Task SetCompleteState()
        {
            return _auctionProgress.PostStateMachineEventAsync("complete");
        }

        public void ResetProgressBar()
        {
            _progressBar.Numeric.SetValues(0f, 0f, 100f);
            AuctionProgress_Static();
        }

        public Task UpdateProgressBar(int percentage)
        {
            // The current value is rounded before comparing, so a bar at 54.6 with a target of 55
            // counts as no change.
            var difference = percentage - (int)Math.Round(_progressBar.Numeric.Value);

            // A target of 0 never animates, even when the bar is above zero.
            if (percentage == 0 || difference == 0)
            {
                return TaskUtils.CompletedTask;
            }

            // Example: going from 40 to 55 gives 15 * 30 = 450. A drop uses the size of the
            // difference, so the duration is never negative.
            var duration = Math.Abs(difference) * ProgressDurationMultiplier;
            AbstractAction updateProgress = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, percentage, duration);

            return _progressBar.StartActionAsync(updateProgress);
        }

        public void ShowLimit(long limit)
        {
            ContainerCounter_IdleCounter();
            _auctionWidgetBtn.TransformModel.PositionY = _position.Y;
            _counterBalance.TextRenderer.Text = $"{limit}";
        }

        public void HideLimit()
        {
            ContainerCounter_EmptyCounter();
            // Integer division: a _shift of 61 offsets the button by 30.
            _auctionWidgetBtn.TransformModel.PositionY = _position.Y + _shift/2;
        }

        public void ChangeBackground(Stream bg)
        {
            ProgressBaritemSlot_DynamicSlot();
            ItemSlot_DynamicSlot();

            bg.AddCustomImage(_itemSlotdynamicSlotContainer, ComponentRemoveMode.RemoveImage);
            bg.AddCustomImage(_dynamicSlotContainer, ComponentRemoveMode.RemoveImage);
        }

        public void SetRarityName(string rarityName)
        {}

        public void SetStaticRarityName(int rarity)
        {}

        public void SetDescriptionText(string description)
        {
            _itemDescriptionColoritemDescriptionTxt.TextRenderer.Text = _itemDescriptionStyleitemDescriptionTxt.TextRenderer.Text = description;
        }

        public void SetItemNameText(string itemName)
        {
            _itemNameColoritemNameTxt.TextRenderer.Text = _itemNameStyleitemNameTxt.TextRenderer.Text = itemName;
        }

        /// <summary>
        /// This is async void, so callers cannot await it. Click handlers stay off while
        /// hideTooltip plays and are rearmed only after it finishes.
        /// </summary>
        public async void HideTooltip()
        {
            ClearTouchHook();
            UnsubscribeFromEvents();
            await _containerTooltip.PostStateMachineEventAsync("hideTooltip");

            SubscribeOnWidgetClick();
        }

        private void SubscribeOnWidgetClick()
        {
            // Removing before adding keeps at most one OnWidgetClicked attached, however often
            // this runs.
            UnsubscribeFromWidgetClick();
            _auctionWidgetBtn.Clicked += OnWidgetClicked;
        }

        /// <summary>
        /// Handlers are dropped before the show animation and added after it, so clicks during the
        /// animation are ignored. Like HideTooltip, this is async void and cannot be awaited.
        /// </summary>
        public async void ShowTooltip()
        {
            UnsubscribeFromEvents();
            await _containerTooltip.PostStateMachineEventAsync("showTooltip");

            CreateTouchHook();
            _showMoreBtn.Clicked += OnShowMoreClicked;

            SubscribeOnWidgetClick();
        }

        public void ResetTooltip()
        {
            UnsubscribeFromEvents();
            ClearTouchHook();

            ContainerTooltip_StaticTooltip();

            SubscribeOnWidgetClick();
        }

        public void SetItemImage(Stream itemStream)
        {
            itemStream.AddCustomImage(_items, ComponentRemoveMode.RemoveImage);
            itemStream.AddCustomImage(_progressBaritems, ComponentRemoveMode.RemoveImage);
        }

        public Task ShowFlyingCaseAnimation()
        {
            return _auctionProgress.PostStateMachineEventAsync("suitcaseflying");
        }

        public void SetRarityColor(Color rarityColor) {}

        public void SetVipIndication(float extraMultiplierPercentage)
        {
            VipContainer_ShowVIP();
            ProgressBarvipContainer_ShowVIP();
        }

        public void HideVipIndication()
        {
            VipContainer_EmptyVIP();
            ProgressBarvipContainer_EmptyVIP();
        }

        private void SetCommonBackground()
        {
            ItemSlot_CommonSlot();
            ProgressBaritemSlot_CommonSlot();
        }

        private void SetRareBackground()
        {
            ItemSlot_RareSlot();
            ProgressBaritemSlot_RareSlot();
        }

        private void SetEpicBackground()
        {
            ItemSlot_EpicSlot();
            ProgressBaritemSlot_EpicSlot();
        }

        private void SetLegendaryBackground()
        {
            ItemSlot_LegendarySlot();
            ProgressBaritemSlot_LegendarySlot();
        }

        private void UnsubscribeFromEvents()
        {
            UnsubscribeFromWidgetClick();
            _showMoreBtn.Clicked -= OnShowMoreClicked;
        }

        private void UnsubscribeFromWidgetClick()
        {
            _auctionWidgetBtn.Clicked -= OnWidgetClicked;
        }

        public override void Dispose()
        {
            // Handlers and hook are released before base disposal, and Disposing is raised last,
            // after the base dispose.
            UnsubscribeFromEvents();

            ClearTouchHook();

            base.Dispose();
            Disposing();
        }
    }
}
