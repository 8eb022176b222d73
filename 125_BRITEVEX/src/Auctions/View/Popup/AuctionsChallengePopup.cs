/*
 * Drives an auction mission popup scene whose nodes are looked up by id in InitializeComponents.
 * Most visual changes are made by posting named events to the state machines of those nodes. Text
 * setters write into paired text nodes, and the rarity name is stored so ShowExclusive can put it
 * into the auctioneer bubble text. ShowItemsInfo shows the auctioneer and arms a touch hook whose
 * Canceled event is raised to listeners as ScreenTouched. HideExclusiveItemsInfo and Dispose
 * remove that hook again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using Autofac;

using Monosyne;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using SF.Common;
using SF.Common.UI;
using SF.Common.View.Customization;

using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup
{
    [SceneResource("Auction/Popups/NewMission/sceneNewMission@.object")]
    public class AuctionsChallengePopup : AuctionsPopupBase, IAuctionsChallengeWithItem, IPresenterView
    {
        private readonly ITouchHookBuilder _touchHookBuilder;
        /// <summary>
        /// Maps rarity values 1 to 4 to the matching item slot state; other values have no entry,
        /// and the dynamic slot is reached only through ChangeBackground.
        /// </summary>
        private readonly Dictionary<int, Action> _rarityStates;

        /// <summary>
        /// Null until ShowItemsInfo runs; RemoveTouchHook checks for null, so hiding or disposing
        /// before then does nothing to it.
        /// </summary>
        private ITouchHook _touchHook;
        /// <summary>
        /// Null until SetRarityName or a successful SetStaticRarityName; ShowExclusive falls back
        /// to an empty string in that case.
        /// </summary>
        private string _rarityName;

        #region Generated Fields

        public ControlNode _auctionMissionPopup;
        public ControlNode _itemSlot;
        public ControlNode _vipContainer;
        public ContainerNode _items;
        public MultilineBitmapTextNode _descriptionTxt;
        public ColorCorrectionNode _rarity_style_color;
        public ColorCorrectionNode _rarity_main_color;
        public ContainerNode _rarity_names;
        public ContainerNode _itemNamestyle;
        public ColorCorrectionNode _itemNameColor;
        public ButtonNode _collectBtn;
        public ControlNode _exclusiveTitleContainer;
        public ControlNode _newMissionSound;
        public ControlNode _auctioneerContainer;
        public ControlNode _exclusiveButtonsContainer;
        public ContainerNode _dynamicSlotContainer;
        public BitmapTextNode _vipPercentageTxt;
        public BitmapTextNode _rarityStyleTxt;
        public BitmapTextNode _rarityMainTxt;
        public BitmapTextNode _txtRarityName_1;
        public BitmapTextNode _txtRarityName_2;
        public BitmapTextNode _txtRarityName_3;
        public BitmapTextNode _txtRarityName_4;
        public BitmapTextNode _txtOnIt;
        public BitmapTextNode _titleTxt;
        public BitmapTextNode _titleTxt_exclusiveEdition;
        public BitmapTextNode _titleTxt_partOfSet;
        public MultilineBitmapTextNode _bubbleTxt;
        public MultilineBitmapTextNode _bubbleTxt_ThisItem;
        public MultilineBitmapTextNode _bubbleTxt_rareItems;
        public ButtonNode _agreeBtn;
        public ButtonNode _disagreeBtn;
        public BitmapTextNode _itemNamestyleitemNameTxt;
        public BitmapTextNode _itemNameColoritemNameTxt;
        public BitmapTextNode _agreeBtnTxt;
        public BitmapTextNode _disagreeBtnTxt;

        #endregion

        /// <summary>
        /// Starts with an empty handler, so raising it in OnTouchHookCancelled needs no null check
        /// even when nothing has subscribed.
        /// </summary>
        public event Action ScreenTouched = () => { };

        public AuctionsChallengePopup(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            ITouchHookBuilder touchHookBuilder)
                : base(node, contentManager)
        {
            _touchHookBuilder = touchHookBuilder;

            // Collect and agree both report Close, and only disagree reports Decline. These fields
            // must already be filled when this body runs, because they are passed here.
            ProcessCloseButton(_collectBtn, AuctionsPopupResult.Close);
            ProcessCloseButton(_agreeBtn, AuctionsPopupResult.Close);
            ProcessCloseButton(_disagreeBtn, AuctionsPopupResult.Decline);

            _rarityStates = new Dictionary<int, Action>
            {
                { 1, ItemSlot_CommonSlot },
                { 2, ItemSlot_RareSlot },
                { 3, ItemSlot_EpicSlot },
                { 4, ItemSlot_LegendarySlot }
            };
        }

        #region IAuctionsChallengeWithItem implementation

        /// <summary>
        /// Returns the same dictionary instance rather than a copy, so a caller that adds or
        /// removes entries changes the states this popup uses.
        /// </summary>
        public Dictionary<int, Action> RarityStates => _rarityStates;

        public override void OnShow()
        {
            // The show event and the sound are posted before base.OnShow runs.
            AuctionMissionPopup_Show();
            NewMissionSound_Play();
            base.OnShow();
        }

        public void SetItemNameText(string name)
        {
            // The chained assignment writes one name into both item name text nodes, the one under
            // itemNamestyle and the one under itemNameColor.
            _itemNamestyleitemNameTxt.TextRenderer.Text =
                _itemNameColoritemNameTxt.TextRenderer.Text = name;
        }

        public void SetDescriptionText(string text)
        {
            _descriptionTxt.TextRenderer.Text = text;
        }

        public void ShowExclusive()
        {
            // The visual text of the hidden rareItems bubble node is used as a format template,
            // and {0} is filled with the stored rarity name. The rarity name must be set before
            // this call, or the slot is filled with an empty string. A template with an index
            // above {0}, or with stray braces, makes string.Format throw.
            _bubbleTxt.TextRenderer.Text = string.Format(
                _bubbleTxt_rareItems.GetVisualText(),
                _rarityName ?? string.Empty);
            _titleTxt.TextRenderer.Text = _titleTxt_exclusiveEdition.GetVisualText();
            ExclusiveTitleContainer_ShowExclusiveTitle();
        }

        public void ShowPartOfSet()
        {
            // Copies fixed template text with no formatting, so the stored rarity name plays no
            // part in this variant.
            _bubbleTxt.TextRenderer.Text = _bubbleTxt_ThisItem.GetVisualText();
            _titleTxt.TextRenderer.Text = _titleTxt_partOfSet.GetVisualText();
            ExclusiveTitleContainer_ShowExoticSet();
        }

        public void ShowButtons()
        {
            ExclusiveButtonsContainer_ShowButtons();
        }

        public void HideCollectButton()
        {
            _collectBtn.Hidden = true;
        }

        public void ShowItemsInfo()
        {
            AuctioneerContainer_ShowAuctioneer();
            CreateTouchHook();
        }

        public Task HideExclusiveItemsInfo()
        {
            RemoveTouchHook();
            // The hook is removed before the hide event is posted, so a touch during the hide
            // animation cannot raise ScreenTouched. The returned task completes when the async
            // post does, and it cannot be cancelled because the default token is passed.
            return _auctioneerContainer.PostStateMachineEventAsync("hideAuctioneer", default(CancellationToken));
        }

        public void StartAutoCloseDelay()
        {
            // The interval is reset to DefaultCloseIntervalMs on every call, so any earlier value
            // of CloseIntervalMs is overwritten before auto-close is set up.
            CloseIntervalMs = DefaultCloseIntervalMs;
            SetupAutoClose();
        }

        public void ChangeBackground(Stream bg)
        {
            // Switching to the dynamic slot state replaces any rarity slot state chosen through
            // RarityStates. The stream's image then goes into the container that belongs to that
            // dynamic slot.
            ItemSlot_DynamicSlot();
            bg.AddCustomImage(_dynamicSlotContainer);
        }

        public void SetItemImage(Stream image)
        {
            image.AddCustomImage(_items);
        }

        public void SetRarityName(string rarityName)
        {
            // Stored so that a later ShowExclusive can insert it into the bubble text.
            _rarityName = rarityName;

            _rarityStyleTxt.TextRenderer.Text =
                _rarityMainTxt.TextRenderer.Text = rarityName;
        }

        public void SetStaticRarityName(int rarity)
        {
            // The id is built from the number, so rarity 3 looks up "txtRarityName_3", the same
            // node as _txtRarityName_3. Any value with no such node, such as 0 or 5, returns null.
            var label = _rarity_names.FindById<BitmapTextNode>($"txtRarityName_{rarity}");

            if (label != null)
            {
                // Sets both rarity text nodes and the stored name to the label's visual text in
                // one chain. When the lookup fails, the earlier text and _rarityName are left
                // unchanged.
                _rarityStyleTxt.TextRenderer.Text =
                    _rarityMainTxt.TextRenderer.Text = _rarityName = label.GetVisualText();
            }
        }

        public void SetRarityColor(Color color)
        {
            // Only the style color node gets the offset; _rarity_main_color is left as it is.
            _rarity_style_color.ColorCorrectionModel.ColorOffset = new ColorF(color);
        }

        public void SetVipIndication(float extraMultiplierPercentage)
        {
            VipContainer_ShowVIP();
            // float.ToString uses the current culture, so 12.5 shows as "12.5" or "12,5" depending
            // on locale, and no percent sign is added here.
            _vipPercentageTxt.TextRenderer.Text = extraMultiplierPercentage.ToString();
        }

        public void HideVipIndication()
        {
            VipContainer_EmptyVIP();
        }

        #endregion

        #region Helpers

        private void CreateTouchHook()
        {
            // Each call builds a new hook and stores it in _touchHook, replacing any hook held
            // before.
            _touchHook = _touchHookBuilder.Build("AuctionsChallengePopup");
            // Registers the disagree button with the hook in the Active exclusivity state.
            _touchHook.Add(ExclusivityState.Active, _disagreeBtn);
            _touchHook.Canceled += OnTouchHookCancelled;
        }

        private void OnTouchHookCancelled()
        {
            // Unsubscribes first, so each hook raises ScreenTouched at most once, even if Canceled
            // fires again.
            _touchHook.Canceled -= OnTouchHookCancelled;
            ScreenTouched();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The hook is removed only on explicit disposal, not when disposing is false.
                RemoveTouchHook();
            }

            base.Dispose(disposing);
        }

        private void RemoveTouchHook()
        {
            if (_touchHook != null)
            {
                // Unsubscribes before removing, so a Canceled raised during or after Remove does
                // not reach ScreenTouched.
                _touchHook.Canceled -= OnTouchHookCancelled;
                _touchHook.Remove();
            }
        }

        #endregion

        #region New methods, generated


        #region State machine: "auctionMissionPopup"

        public void AuctionMissionPopup_Default()
        {
            // Each method in these regions posts one named event to one node's state machine. The
            // event name must match a name in the scene's state machine, or the post has no
            // matching transition.
            _auctionMissionPopup.PostStateMachineEvent("default");
        }
        public void AuctionMissionPopup_Show()
        {
            _auctionMissionPopup.PostStateMachineEvent("show");
        }
        public void AuctionMissionPopup_Idle()
        {
            _auctionMissionPopup.PostStateMachineEvent("idle");
        }
        public void AuctionMissionPopup_Hide()
        {
            _auctionMissionPopup.PostStateMachineEvent("hide");
        }
        #endregion

        #region State machine: "itemSlot"

        public void ItemSlot_CommonSlot()
        {
            // The item slot methods below back the entries in _rarityStates, except DynamicSlot,
            // which only ChangeBackground uses.
            _itemSlot.PostStateMachineEvent("commonSlot");
        }
        public void ItemSlot_RareSlot()
        {
            _itemSlot.PostStateMachineEvent("rareSlot");
        }
        public void ItemSlot_EpicSlot()
        {
            _itemSlot.PostStateMachineEvent("epicSlot");
        }
        public void ItemSlot_LegendarySlot()
        {
            _itemSlot.PostStateMachineEvent("legendarySlot");
        }
        public void ItemSlot_DynamicSlot()
        {
            _itemSlot.PostStateMachineEvent("dynamicSlot");
        }
        #endregion

        #region State machine: "vipContainer"

        public void VipContainer_EmptyVIP()
        {
            // SetVipIndication and HideVipIndication call this pair.
            _vipContainer.PostStateMachineEvent("emptyVIP");
        }
        public void VipContainer_ShowVIP()
        {
            _vipContainer.PostStateMachineEvent("showVIP");
        }
        #endregion

        #region State machine: "collectBtn"

        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }
        #endregion

        #region State machine: "exclusiveTitleContainer"

        public void ExclusiveTitleContainer_EmptyExclusiveTitle()
        {
            _exclusiveTitleContainer.PostStateMachineEvent("emptyExclusiveTitle");
        }
        public void ExclusiveTitleContainer_ShowExclusiveTitle()
        {
            // ShowExclusive and ShowPartOfSet switch between these two title states after they set
            // _titleTxt.
            _exclusiveTitleContainer.PostStateMachineEvent("showExclusiveTitle");
        }
        public void ExclusiveTitleContainer_ShowExoticSet()
        {
            _exclusiveTitleContainer.PostStateMachineEvent("showExoticSet");
        }
        #endregion

        #region State machine: "newMissionSound"

        public void NewMissionSound_Off()
        {
            _newMissionSound.PostStateMachineEvent("off");
        }
        public void NewMissionSound_Play()
        {
            _newMissionSound.PostStateMachineEvent("play");
        }
        #endregion

        #region State machine: "auctioneerContainer"

        public void AuctioneerContainer_EmptyAuctioneer()
        {
            // AuctioneerContainer_HideAuctioneer posts the same "hideAuctioneer" event as
            // HideExclusiveItemsInfo, but it does not wait for the post and it leaves the touch
            // hook in place.
            _auctioneerContainer.PostStateMachineEvent("emptyAuctioneer");
        }
        public void AuctioneerContainer_ShowAuctioneer()
        {
            _auctioneerContainer.PostStateMachineEvent("showAuctioneer");
        }
        public void AuctioneerContainer_HideAuctioneer()
        {
            _auctioneerContainer.PostStateMachineEvent("hideAuctioneer");
        }
        #endregion

        #region State machine: "exclusiveButtonsContainer"

        public void ExclusiveButtonsContainer_EmptyButtons()
        {
            _exclusiveButtonsContainer.PostStateMachineEvent("emptyButtons");
        }
        public void ExclusiveButtonsContainer_ShowButtons()
        {
            _exclusiveButtonsContainer.PostStateMachineEvent("showButtons");
        }
        #endregion

        #region State machine: "agreeBtn"

        public void AgreeBtn_NoSoundHover()
        {
            _agreeBtn.PostStateMachineEvent("noSoundHover");
        }
        public void AgreeBtn_YesSoundHover()
        {
            _agreeBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void AgreeBtn_Up()
        {
            _agreeBtn.PostStateMachineEvent("up");
        }
        #endregion

        #region State machine: "disagreeBtn"

        public void DisagreeBtn_NoSoundHover()
        {
            _disagreeBtn.PostStateMachineEvent("noSoundHover");
        }
        public void DisagreeBtn_YesSoundHover()
        {
            _disagreeBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void DisagreeBtn_Up()
        {
            _disagreeBtn.PostStateMachineEvent("up");
        }
        #endregion

        #endregion
        
        #region Generated code, do not modify
        
        protected override void InitializeComponents()
        {
            // Lookups run from parent to child: auctionMissionPopup comes first because every
            // other node is searched under it or under one of its descendants. Changing this order
            // would search a node that is still null.
            _auctionMissionPopup = _sceneObject.FindById<ControlNode>("auctionMissionPopup");
            _itemSlot = _auctionMissionPopup.FindById<ControlNode>("itemSlot");
            _vipContainer = _auctionMissionPopup.FindById<ControlNode>("vipContainer");
            _items = _auctionMissionPopup.FindById<ContainerNode>("items");
            _descriptionTxt = _auctionMissionPopup.FindById<MultilineBitmapTextNode>("descriptionTxt");
            _rarity_style_color = _auctionMissionPopup.FindById<ColorCorrectionNode>("rarity_style_color");
            _rarity_main_color = _auctionMissionPopup.FindById<ColorCorrectionNode>("rarity_main_color");
            _rarity_names = _auctionMissionPopup.FindById<ContainerNode>("rarity_names");
            _itemNamestyle = _auctionMissionPopup.FindById<ContainerNode>("itemNamestyle");
            _itemNameColor = _auctionMissionPopup.FindById<ColorCorrectionNode>("itemNameColor");
            _collectBtn = _auctionMissionPopup.FindById<ButtonNode>("collectBtn");
            _exclusiveTitleContainer = _auctionMissionPopup.FindById<ControlNode>("exclusiveTitleContainer");
            _newMissionSound = _auctionMissionPopup.FindById<ControlNode>("newMissionSound");
            _auctioneerContainer = _auctionMissionPopup.FindById<ControlNode>("auctioneerContainer");
            _exclusiveButtonsContainer = _auctionMissionPopup.FindById<ControlNode>("exclusiveButtonsContainer");
            // The dynamic slot container is searched under itemSlot, so ChangeBackground places
            // its image inside the slot that the itemSlot state machine controls.
            _dynamicSlotContainer = _itemSlot.FindById<ContainerNode>("dynamicSlotContainer");
            _vipPercentageTxt = _vipContainer.FindById<BitmapTextNode>("vipPercentageTxt");
            _rarityStyleTxt = _rarity_style_color.FindById<BitmapTextNode>("rarityStyleTxt");
            _rarityMainTxt = _rarity_main_color.FindById<BitmapTextNode>("rarityMainTxt");
            _txtRarityName_1 = _rarity_names.FindById<BitmapTextNode>("txtRarityName_1");
            _txtRarityName_2 = _rarity_names.FindById<BitmapTextNode>("txtRarityName_2");
            _txtRarityName_3 = _rarity_names.FindById<BitmapTextNode>("txtRarityName_3");
            _txtRarityName_4 = _rarity_names.FindById<BitmapTextNode>("txtRarityName_4");
            _txtOnIt = _collectBtn.FindById<BitmapTextNode>("txtOnIt");
            _titleTxt = _exclusiveTitleContainer.FindById<BitmapTextNode>("titleTxt");
            _titleTxt_exclusiveEdition = _exclusiveTitleContainer.FindById<BitmapTextNode>("titleTxt_exclusiveEdition");
            _titleTxt_partOfSet = _exclusiveTitleContainer.FindById<BitmapTextNode>("titleTxt_partOfSet");
            _bubbleTxt = _auctioneerContainer.FindById<MultilineBitmapTextNode>("bubbleTxt");
            _bubbleTxt_ThisItem = _auctioneerContainer.FindById<MultilineBitmapTextNode>("bubbleTxt_ThisItem");
            _bubbleTxt_rareItems = _auctioneerContainer.FindById<MultilineBitmapTextNode>("bubbleTxt_rareItems");
            _agreeBtn = _exclusiveButtonsContainer.FindById<ButtonNode>("agreeBtn");
            _disagreeBtn = _exclusiveButtonsContainer.FindById<ButtonNode>("disagreeBtn");
            // Both item name nodes have the id "itemNameTxt", and only their parent containers
            // tell them apart. They must be searched under those parents rather than under the
            // popup root.
            _itemNamestyleitemNameTxt = _itemNamestyle.FindById<BitmapTextNode>("itemNameTxt");
            _itemNameColoritemNameTxt = _itemNameColor.FindById<BitmapTextNode>("itemNameTxt");
            _agreeBtnTxt = _agreeBtn.FindById<BitmapTextNode>("agreeBtnTxt");
            _disagreeBtnTxt = _disagreeBtn.FindById<BitmapTextNode>("disagreeBtnTxt");
            // The base initialization runs only after every field of this class has been assigned.
            base.InitializeComponents();
        }
        
        #endregion
    }
}
