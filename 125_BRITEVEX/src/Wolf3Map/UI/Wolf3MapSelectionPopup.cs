/*
 * Shows a horizontally scrolling progress map with a hero marker, free-spin house items, parallax
 * background layers and a clan panel. WithData must run before OnShow, because
 * BuildProgressMapFlow reads the stored model and average bet to pick a static or a transition
 * state. A transition plays its animation, waits 3.5 seconds and closes with the result chosen
 * along the way. The main scroll area drives three background scroll areas at different rates, and
 * every area culls its children by horizontal visibility. The clan methods are driven from
 * outside: SetClanData fills the item slots, a slot touch raises ClanItemClick, and the caller
 * then adds user rows and opens the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Renderers;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.Model;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Enums;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Wolf3Map.UI
{
    public partial class Wolf3MapSelectionPopup : MapSelectionPopupBase, IClanPresenter
    {
        /// <summary>
        /// Raised with the slot's position key when a multi-member clan slot is released. The no-op
        /// initial handler lets it be invoked without a null check.
        /// </summary>
        public event Action<int> ClanItemClick = _ => { };

        private bool _isFirstClick = true;
        
        public Wolf3MapSelectionPopup(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(node, contentManager)
        {
            _rangeFormat = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
            // SetItemsVisibility indexes _mapItems and _clanItems in parallel, so index i of both
            // arrays must belong to the same map position.
            _mapItems = _item_slider.GetAllChildByPattern<ControlNode>("item{0}").ToArray();
            _clanItems = _item_slider.GetAllChildByPattern<ControlNode>("user_{0}").ToArray();
            _btn_backToGame.Clicked += DoClosePopup;
            _webImageLoader = webImageLoader;
                
            // Starting at an empty size lets AddClanUserInfo stack the first row at Y 0.
            _clanUserListBounds = Size.Empty;
            _mapModel = MapModel.Empty;
            // Keyed by the current open flag: false maps to show and true maps to hide, which is
            // what ChangeStateClansInfo relies on when it looks up the flag and then flips it.
            _clansInfoMap = new Dictionary<bool, Action>
            {
                [false] = Clans_info_Show,
                [true] = Clans_info_Hide
            };
        }

        public override void OnShow()
        {
            base.OnShow();
            // Relies on WithData having run first; otherwise _mapModel is still MapModel.Empty.
            BuildProgressMapFlow();
        }

        #region IClanPresenter

        /// <summary>
        /// Only stores the values; nothing is built until OnShow. Returning this allows chaining
        /// before the popup is shown.
        /// </summary>
        public override MapSelectionPopupBase WithData(MapModel model, Chips.Api.Model.ChipsDtoModel chipsModel)
        {
            _mapModel = model;
            _averageTotalBet = chipsModel.AverageTotalBet;
            return this;
        }

        public void ShowLoading()
        {
            Clan_indicator_Show0();
        }

        public void ShowNotInTheClan(Action action)
        {
            // The clans button toggles the info tooltip, the clan button runs the caller's action,
            // and the tooltip starts disabled.
            _clans_btn.Clicked += ChangeStateClansInfo;
            _clan_btn.Clicked += action;
            _clans_info.Disabled = true;
            Clan_indicator_Show();
        }

        private void ChangeStateClansInfo()
        {
            // The lookup uses the flag before flipping it: the first call sees false and shows the
            // tooltip, leaving the flag true so the next call hides it.
            _clansInfoMap[_isClansInfoOpen]();
            _isClansInfoOpen = !_isClansInfoOpen;
        }

        public void Close()
        {
            DoClosePopup();
        }

        public void ShowNotResponding()
        {
            Clan_indicator_Show();
            Txt_Txt0();
        }
        
        /// <summary>
        /// Each entry key is a position index matching a "user_{key}" node, and its value is the
        /// member list for that slot.
        /// </summary>
        public void SetClanData(MapClanModel model)
        {
            Clan_indicator_Default();
            Bg_clans_Show();
            Clan_items_Show();
            Clan_name_Show();
            _name_txt.TextLineRenderer.Text = model.ClanName;

            foreach (var item in model.ClanMembers)
            {
                string name = string.Empty;

                //CreateClanWebImageNode
                var avatarImageNode = new WebImageCachedNode(Game, _webImageLoader, true);

                //SetItemVariant
                var itemNode = BfSearch<WidgetNode>($"user_{item.Key}");
                // Both branches assign holder and logo. A group uses the clan logo in
                // PlaceContainer, while a single member uses its own avatar in
                // PlaceAvatarContainer.
                ContainerNode holder;
                string logo;

                // Example: key 3 with 5 members posts "show_0" to user_3, writes "5" into num_txt
                // and adds a touch handler bound to key 3. A single member posts "show" and takes
                // First(), so every list must hold at least one member.
                if (item.Value.Count > 1)
                {
                    itemNode.PostStateMachineEvent("show_0");
                    holder = itemNode.BfSearch<ContainerNode>("PlaceContainer");
                    logo = model.LogoUrl;
                    itemNode.BfSearch<BitmapTextNode>("num_txt").TextLineRenderer.Text = item.Value.Count.ToString();
                    //SetItemButtonHandler
                    itemNode.TouchEvent += (node, touch) => OnClanItemTouch(node, touch, item.Key);
                }
                else
                {
                    itemNode.PostStateMachineEvent("show");
                    holder = itemNode.BfSearch<ContainerNode>("PlaceAvatarContainer");
                    var clanMember = item.Value.First();
                    logo = clanMember.Avatar;
                    name = clanMember.Name;
                }

                // Set for both variants; groups keep the empty name. The avatar loads only when a
                // logo URL exists, otherwise the node stays attached but empty.
                itemNode.BfSearch<BitmapTextNode>("name_txt").TextLineRenderer.Text = name;

                //AttachClanWebImageAvatar
                holder.AddChild(avatarImageNode);

                //LoadClanWebImageAvatar
                if (!string.IsNullOrEmpty(logo))
                    avatarImageNode.LoadAsync(logo, "Wolf3MapSelectionPopup");
            }
            
            _clanListScrollArea = CreateUserClanListScrollArea();
        }

        public Size GetAvatarSize()
        {
            return Wolf3MapConstants.AvatarSize;
        }
        
        /// <summary>
        /// Rows stack top to bottom. Each row is placed at the accumulated height, which then grows
        /// by the row's height; with 60-pixel rows the Y positions are 0, 60, 120. ShowClanUserList
        /// resets the height to zero.
        /// </summary>
        public void AddClanUserInfo(AbstractNode node)
        {
            node.BfSearch<ControlNode>("user").PostStateMachineEvent("show");

            //AddClanInfoToWindowList
            _user_list_holder.AddChild(node);
            node.TransformModel.PositionY = _clanUserListBounds.Height;
            _clanUserListBounds.Height += node.BoundingRect.Height;
        }

        /// <summary>
        /// Stopping the main area's scroll motion before anchoring _clan_list at the slot's world
        /// position keeps the list from opening at a drifting spot. Any later map scroll then
        /// closes the list through OnScrollMapArea.
        /// </summary>
        public async void ShowClanUserList(int positionIndex)
        {
            SetClanListParameters();
            _clanUserListBounds = Size.Empty;
            _mainScrollArea.ScrollBehaviour.Cancel();
            
            _clan_list.SetLocalFromWorldPosition(BfSearch<WidgetNode>($"user_{positionIndex}"));

            //SubscribeToScrollArea
            _mainScrollArea.Scroll += OnScrollMapArea;

            //GetClanWindowTransformPosition
            await _clan_list.PostStateMachineEventAsync("show");
            // These flags change only after the show animation. OnClanItemTouch ignores touches
            // while the active slot is disabled, so that slot accepts touches again only from this
            // point.
            _isClanUserListShown = true;
            _activeClanItem.Disabled = false;
        }
        
        #endregion
        
        /// <summary>
        /// An empty dictionary: this map exposes no selectable buttons to the base class.
        /// </summary>
        protected override Dictionary<int, KeyValuePair<ButtonNode, string>[]> BuildSelectableItems() => new Dictionary<int, KeyValuePair<ButtonNode, string>[]>();
        
        /// <summary>
        /// A forced close jumps the map straight to "default", while a normal close waits for the
        /// "hide" animation. Either way, _predefinedResult is what the caller receives.
        /// </summary>
        protected async void DoClosePopup()
        {
            if (_isForcedClose)
            {
                _map.PostStateMachineEvent("default");
            }
            else
            {
                await _map.PostStateMachineEventAsync("hide");
            }

            OnClosePopup(_predefinedResult);
        }

        protected override void OnBackButton()
        {
            // The back key acts only while the back-to-game button is visible.
            if (_btn_backToGame.Visible)
            {
                DoClosePopup();
            }
        }
        
        private void BuildProgressMapFlow()
        { 
            // The default result is None with -1. The transition paths overwrite it later.
            _predefinedResult = new MapSelectionPopupResult(MapSelectionType.None, -1);
            // The cached free-spin level drives SetFsItemState when the hero moves onto a house
            // item. First throws unless the lists contain SUPER_FREE_SPINS and PATH entries.
            FsCachedPosition = _mapModel.CachedDto != null ? _mapModel.CachedDto.items.First(i => i.type == "SUPER_FREE_SPINS").level : 0;
            var itemPosition = _mapModel.All.First(i => i.type == "PATH").level;
            var fsPosition = _mapModel.All.First(i => i.type == "SUPER_FREE_SPINS").level;
            var decreasedModelLevel = _mapModel.WithDecreasedLevel;
            var increasedModelLevel = _mapModel.WithIncreasedLevel;
            // The tutorial case is detected when the first lowered level is a PATH entry. Any
            // raised level means a transition.
            var isInTutorial = decreasedModelLevel.Length != 0 && decreasedModelLevel.First().type == "PATH";
            var isTransition = increasedModelLevel.Length != 0;

            InitScrollAreas();
            _txt_averageBet.TextLineRenderer.Text = _rangeFormat.Format(_averageTotalBet);

            if (!isTransition && !isInTutorial)
            {
                BuildStaticMapState(itemPosition, fsPosition);
                CorrectScenePosition(itemPosition);
                Map_Show();
            }   
            else
            {
                // A tutorial always animates a PATH step to the last item. Example: with 10 items
                // the index is 9.
                var itemsType = isTransition ? increasedModelLevel.First().type : "PATH";
                var itemPositionIndex = isTransition ? itemPosition : _mapItems.Length - 1;
                BuildTransitionMapState(itemsType, itemPositionIndex, fsPosition);
            }
        }

        /// <summary>
        /// A transition first draws the state one step earlier so the animation can move forward to
        /// the target. Example: a regular transition to item 5 dims items 1 to 4 and puts the hero
        /// on item 4. Item 0 is never dimmed, and index 0 skips item and hero setup entirely.
        /// </summary>
        private void BuildStaticMapState(int itemPosition, int fsPosition, bool isFsTransition = false, bool isRegularTransition = false)
        {
            //SetItems
            var itemPositionIndex = isRegularTransition ? itemPosition - 1 : itemPosition;
            var fsPositionIndex = isFsTransition ? fsPosition - 1 : fsPosition;
            
            if (itemPositionIndex > 0)
            {
                for (int i = 1; i < _mapItems.Length; i++)
                {
                    if (i <= itemPositionIndex)
                    {
                        _mapItems[i].PostStateMachineEvent("dim");
                        continue;
                    }

                    // The first free-spin position past the hero becomes the active house item.
                    // Only that one house is filled, then the loop stops.
                    if (Wolf3MapConstants.MapFsPositions.Contains(i))
                    {
                        _activeFsItem = _mapItems[i];

                        // When the hero is about to step onto this house, it is filled to the
                        // cached level and the result is reset to None with a non-forced close.
                        // This undoes the Transition result set by BuildTransitionMapState.
                        if (isRegularTransition && i == itemPosition)
                        {
                            SetFsItemState(FsCachedPosition);
                            _predefinedResult = new MapSelectionPopupResult(MapSelectionType.None, -1);
                            _isForcedClose = false;
                            break;
                        }
                        
                        SetFsItemState(fsPositionIndex);
                        break;
                    }
                }
                
                //UpdateHeroControlAndSound
                _hero.TransformModel.PositionX = _mapItems[itemPositionIndex].TransformModel.PositionX;
                Hero_control_IdleRepeat();
                Idle_Play();
            }
            //SetScrollAreas
            SetItemsVisibility(_mainScrollArea.ContentOffset);
            SetBgVisibility(_bgScrollArea0.ContentOffset, _bgItems0, Wolf3MapConstants.Bg0VisibilityBuffer);
            SetBgVisibility(_bgScrollArea1.ContentOffset, _bgItems1, Wolf3MapConstants.Bg1VisibilityBuffer);
            SetBgVisibility(_bgScrollArea2.ContentOffset, _bgItems2, Wolf3MapConstants.Bg2VisibilityBuffer);
        }

        /// <summary>
        /// Reveals decor children item_1 through item_{fsLevel} and returns them to layout.
        /// Example: level 3 reveals item_1, item_2 and item_3; level 0 or below reveals none.
        /// </summary>
        private void SetFsItemState(int fsLevel)
        {
            for (int i = 1; i <= fsLevel; i++)
            {
                var decorItem = _activeFsItem.BfSearch<BoundsLayoutElementNode>($"item_{i}");
                decorItem.LayoutElement.Ignore = false;
                decorItem.Hidden = false;
            }
        }

        /// <summary>
        /// Clearing the touchable area blocks manual scrolling while the transition plays. A PATH
        /// step is a forced close with a Transition result unless BuildStaticMapState resets it;
        /// any other type reveals a house decor piece.
        /// </summary>
        private async void BuildTransitionMapState(string itemsType, int itemPositionIndex, int fsPositionIndex)
        {
            SetTransitionButtonStates();
            _mainScrollArea.TouchableArea = Rectangle.Empty;

            if (itemsType == "PATH")
            {
                _isForcedClose = true;
                _predefinedResult = new MapSelectionPopupResult(MapSelectionType.Transition, -1);
                BuildStaticMapState(itemPositionIndex, fsPositionIndex, isRegularTransition:true);
                CorrectScenePosition(itemPositionIndex);
                await BuildTransitionAnimation(itemPositionIndex);
            }
            else
            {
                BuildStaticMapState(itemPositionIndex, fsPositionIndex, isFsTransition:true);
                CorrectScenePosition(itemPositionIndex);
                await BuildFsInfoTransition(fsPositionIndex);
            }

            // After the animation the popup holds for 3.5 seconds of frame time, then closes
            // itself.
            await GameTimer.Wait(3500, this.GetFramePulse());
            DoClosePopup();
        }

        /// <summary>
        /// The hero animation step is chosen by target index: item 1 uses step 0 and also plays
        /// _item0 "anim"; a house position uses step 2 with its "win" state and no win overlay; the
        /// item right after a house uses step 3; every other item uses step 1. Gold positions use
        /// "show_1" for the win overlay.
        /// </summary>
        private async Task BuildTransitionAnimation(int itemPositionIndex)
        {
            var activeItem = _mapItems[itemPositionIndex];
            var itemPosition = activeItem.TransformModel.Position;
            var winState = Wolf3MapConstants.MapGoldPositions.Contains(itemPositionIndex) ? "show_1" : "show_0";
            await _map.PostStateMachineEventAsync("show");
            
            if (itemPositionIndex == 1)
            {
                BuildAdditionalAnimation(_item0, "anim");
                await BuildItemSelectorAnimation(0, itemPosition.X);
                BuildAdditionalWinAnimation(_item_anim, winState, itemPosition);
                return;
            }
            if (Wolf3MapConstants.MapFsPositions.Contains(itemPositionIndex))
            {
                BuildAdditionalAnimation(activeItem, "win");
                await BuildItemSelectorAnimation(2, itemPosition.X);
                return;
            }
            if (Wolf3MapConstants.MapFsPositions.Contains(itemPositionIndex - 1)) //Bonus to base transition
            {
                await BuildItemSelectorAnimation(3, itemPosition.X);
                BuildAdditionalWinAnimation(_item_anim, winState, itemPosition);
                return;
            }
            await BuildItemSelectorAnimation(1, itemPosition.X);
            BuildAdditionalWinAnimation(_item_anim, winState, itemPosition);
        }

        private async Task BuildFsInfoTransition(int fsPositionIndex)
        {
            // The decor piece for the new free-spin level, the house object and that piece's
            // "event" control drive the sequence below.
            var winItem = _activeFsItem.BfSearch<BoundsLayoutElementNode>($"item_{fsPositionIndex}");
            var itemControl = _activeFsItem.BfSearch<ControlNode>("house_obj");
            var layoutControl = winItem.BfSearch<ControlNode>("event");

            await _map.PostStateMachineEventAsync("show");
            // Example: with a 1200-wide slider and a 100-wide indent the indenter is 500, so a
            // house at X 2000 scrolls the map to 1500.
            var indenter = _slider_holder.BoundingRect.Width / 2 - _indent_holder_0.BoundingRect.Width;
            _mainScrollArea.ScrollTo(new Vector2D(_activeFsItem.TransformModel.PositionX - indenter, 0f));

            // Waits for the event control's StateChanged, passing TaskUtils.FromEvent the
            // delegates to subscribe and unsubscribe the callback.
            await TaskUtils.FromEvent(
            callback => layoutControl.StateChanged += callback,
            callback => layoutControl.StateChanged -= callback);

            _map.StartAction(new ParallelInterval(
                new FuncIntervalAction(() => 
                {
                    itemControl.PostStateMachineEvent("win_part_1");
                    winItem.LayoutElement.Ignore = false;
                    winItem.Visible = true;
                }),
                new FuncIntervalAction(() =>
                {
                    // The tutorial-end item is moved onto the house's X before being shown.
                    _mapItems[Wolf3MapConstants.TutorialEndPositionIndex].TransformModel.PositionX = _activeFsItem.TransformModel.PositionX;
                    _mapItems[Wolf3MapConstants.TutorialEndPositionIndex].PostStateMachineEvent("show");
                }),
                new ChangeStateAction("anim", () => itemControl.StateMachine),
                new ChangeStateAction("show", () => _bonus_result_1.StateMachine)));
        }

        /// <summary>
        /// Each slider is wrapped in its own scroll area. Only the main area is driven by touch,
        /// and it pushes the others: layer 1 copies its offset, layer 0 moves at X / scale0 and
        /// layer 2 at X * scale2.
        /// </summary>
        private void InitScrollAreas()
        {
            //CreateCustomScrollAreas
            _bgScrollArea0 = SetScrollArea(_bg_slider_0);
            _bgScrollArea1 = SetScrollArea(_bg_slider_1);
            _bgScrollArea2 = SetScrollArea(_bg_slider_2);
            _mainScrollArea = SetScrollArea(_item_slider, true);
            
            //SetBgItems
            _bgItems0 = _bg_slider_0.Children.ToArray();
            _bgItems1 = _bg_slider_1.Children.ToArray();
            _bgItems2 = _bg_slider_2.Children.ToArray();
            
            //SetTemporaryScrollScale
            var scrollScale0 = CalculateScrollScale(_mainScrollArea, _bgScrollArea0, false);
            // The arguments are swapped here: scale2 = bg2 width / (main width + slider width).
            // Example: 8400 / 7200 ≈ 1.17, so a main offset of 3000 moves layer 2 to about 3500.
            var scrollScale2 = CalculateScrollScale(_bgScrollArea2, _mainScrollArea, true);
            
            //SetControlledScrollSubscription
            _mainScrollArea.Scroll += SetItemsVisibility;
            _mainScrollArea.Scroll += position => OnScrollLayerRegular(position, _bgScrollArea1);
            _mainScrollArea.Scroll += position => OnScrollLayerSlowUp(position, _bgScrollArea0, scrollScale0);
            _mainScrollArea.Scroll += position => OnScrollLayerSpeedUp(position, _bgScrollArea2, scrollScale2);
            // Each background area culls its own children whenever it scrolls.
            _bgScrollArea0.Scroll += position => SetBgVisibility(position, _bgItems0, Wolf3MapConstants.Bg0VisibilityBuffer);
            _bgScrollArea1.Scroll += position => SetBgVisibility(position, _bgItems1, Wolf3MapConstants.Bg1VisibilityBuffer);
            _bgScrollArea2.Scroll += position => SetBgVisibility(position, _bgItems2, Wolf3MapConstants.Bg2VisibilityBuffer);
        }

        private void SetItemsVisibility(Vector2D position)
        {
            for (int index = 0; index < _mapItems.Length; index++)
            {
                var bufferValue = Wolf3MapConstants.MapFsPositions.Contains(index) ? Wolf3MapConstants.FsItemVisibilityBuffer : Wolf3MapConstants.ItemVisibilityBuffer;
                var item = _mapItems[index];
                // An item stays visible when its X lies within [offset - Key, offset + slider
                // width - Value]. Example: offset 1000, slider 1200 and buffer (300, 100) keep X
                // from 700 to 2100 visible. House positions use their own buffer.
                item.Visible = item.TransformModel.PositionX >= position.X - bufferValue.Key && item.TransformModel.PositionX <= position.X + _slider_holder.BoundingRect.Width - bufferValue.Value;
                // The clan slot at the same index follows its map item, so _clanItems must be at
                // least as long as _mapItems.
                _clanItems[index].Visible = item.Visible;
            }
        }
        
        private void SetBgVisibility(Vector2D position, AbstractNode[] items, KeyValuePair<int, int> visibilityBuffer)
        {
            foreach (var item in items)
            {
                item.Visible = item.TransformModel.PositionX >= position.X - visibilityBuffer.Key && item.TransformModel.PositionX <= position.X + _slider_holder.BoundingRect.Width - visibilityBuffer.Value;
            }
        }

        private void OnScrollLayerSlowUp(Vector2D position, ScrollAreaNode scrollArea, float scrollScale)
        {
            // Dividing by a scale above 1 moves this layer slower than the main map.
            scrollArea.ScrollTo(new Vector2D(position.X / scrollScale, 0f));
        }

        private void OnScrollLayerSpeedUp(Vector2D position, ScrollAreaNode scrollArea, float scrollScale)
        {
            scrollArea.ScrollTo(new Vector2D(position.X * scrollScale, 0f));
        }
        
        private void OnScrollLayerRegular(Vector2D position, ScrollAreaNode scrollArea)
        {
            // Assigning the offset directly makes this layer track the main map one to one.
            scrollArea.ContentOffset = new Vector2D(position.X, 0f);
        }
        
        private ScrollAreaNode SetScrollArea(AbstractNode content, bool isControlArea = false)
        {
            // The content is moved out of its parent into a new scroll area, which takes its place
            // in the same parent and copies its draw order so layering is kept.
            var contentParent = (ContainerNode)content.Parent;
            contentParent.RemoveChild(content);
            
            // Content height is 0, so scrolling is horizontal only, and zero resistance makes the
            // bounce stop without drag. Only the control area gets the slider holder's bounds;
            // background areas get an empty rectangle.
            var scrollArea = new ScrollAreaNode(Game, Size.Empty)
            {
                ContentSize = new Size(content.BoundingRect.Width, 0),
                ScrollBehaviour = new BounceableScrollBehavior(FramePulse){Resistance = 0f},
                BoundingRect = isControlArea ? new Rectangle(_slider_holder.BoundingRect.Position(), _slider_holder.BoundingRect.Size()) : Rectangle.Empty
            };
            
            // The cast requires the area's scroll-to behaviour to be an
            // InterpolateScrollToBehavior. Main-area ScrollTo glides over 1.7 s, while background
            // layers follow within 0.1 s.
            var action = ((InterpolateScrollToBehavior)scrollArea.ScrollToBehaviour).Action;
            action.DurationInSeconds = isControlArea ? 1.7f : 0.1f;
            scrollArea.AddContent(content);
            contentParent.AddChild(scrollArea);
            scrollArea.DrawOrder = content.DrawOrder;
            return scrollArea;
        }
        
        private float CalculateScrollScale(ScrollAreaNode mainScrollArea, ScrollAreaNode secondaryScrollArea, bool isSpeedUp)
        {
            // Slow-down mode divides the main width by the secondary width minus the slider;
            // speed-up mode uses the secondary width plus the slider.
            var contentWidth = isSpeedUp ? secondaryScrollArea.ContentSize.Width + _slider_holder.BoundingRect.Width : secondaryScrollArea.ContentSize.Width - _slider_holder.BoundingRect.Width;
            return (float)mainScrollArea.ContentSize.Width / contentWidth;
        }

        /// <summary>
        /// Stops idle, fires sound_{n} and waits for the hero's anim_{n} to finish. It then
        /// restarts idle and writes newPosition into the hero's X so the marker sits at the target
        /// item.
        /// </summary>
        private async Task BuildItemSelectorAnimation(int animationStepIndex, float newPosition)
        {
            _map.StartAction(new ParallelInterval(
                new FuncIntervalAction(Idle_Default), 
                new ChangeStateAction($"sound_{animationStepIndex}", () => _wolf_sounds.StateMachine)));
            
            await _hero_control.PostStateMachineEventAsync($"anim_{animationStepIndex}");
            
            _map.StartAction(new ParallelInterval(
                new FuncIntervalAction(Idle_Play), 
                new FuncIntervalAction(Hero_control_Idle),
                new FuncIntervalAction(() => _hero.TransformModel.PositionX = newPosition)));
        }
        
        private void BuildAdditionalAnimation(ControlNode node, string state)
        {
            node.PostStateMachineEvent(state);
        }
        
        private void BuildAdditionalWinAnimation(ControlNode node, string state, Vector2D position)
        {
            // The overlay is moved to the target item before its state plays.
            node.TransformModel.Position = position;
            node.PostStateMachineEvent(state);
        }
        
        private void CorrectScenePosition(int itemPositionIndex)
        {
            var activeItem = _mapItems[itemPositionIndex];
            // The last item is placed further right, at width / 1.3 rather than the middle.
            // Example: slider 1200 and indent 100 give 500 for a middle item, so X 2000 yields
            // offset 1500; the last item gets about 823. Items left of the indenter leave the
            // offset unchanged.
            var activeItemPositionCoeff = _mapItems.Length - 1 == itemPositionIndex ? 1.3f : 2f;
            var indenter = _slider_holder.BoundingRect.Width / activeItemPositionCoeff - _indent_holder_0.BoundingRect.Width;
            
            if (activeItem.TransformModel.PositionX > indenter)
                _mainScrollArea.ContentOffset = new Vector2D(activeItem.TransformModel.PositionX - indenter, 0);
        }

        #region ClanAddition

        /// <summary>
        /// Toggles the join tooltip using _isTooltipShown, a flag separate from _isClansInfoOpen.
        /// </summary>
        private void ShowJoinClansInfo()
        {
            if (_isTooltipShown)
            {
                _clans_info.Disabled = true;
                _isTooltipShown = false;
                Clans_info_Hide();
                return;
            }

            _clans_info.Disabled = false;
            _isTooltipShown = true;
            Clans_info_Show();
        }

        private void HideOnTouch(WidgetNode obj, AbstractTouchEvent e)
        {
            // Only TouchEvent and SwipeEvent hide the tooltip; other touch events pass through.
            // Hiding happens whatever the tooltip's current state.
            if (!(e is TouchEvent) && !(e is SwipeEvent)) return;
            
            _clans_info.Disabled = true;
            _isTooltipShown = false;
            Clans_info_Hide();
        }

        private void OnClanItemTouch(WidgetNode node, AbstractTouchEvent e, int itemPositionIndex)
        {
            // Acts only on release, and accepts the event on the slot node.
            if (!(e is UpEvent)) return;
            e.Accept(node);

            if (_activeClanItem != null && _activeClanItem.Disabled)
            {
                return;
            }
            
            // Tapping the open slot again closes its list; tapping another slot makes it active,
            // resets the list and raises ClanItemClick with its key.
            if (_activeClanItem == node && _isClanUserListShown)
            {
                ResetClanUserList();
                return;
            }
            
            _activeClanItem = node;
            
            //Show clan list
            ResetClanUserList(true);
            ClanItemClick(itemPositionIndex);
        }

        #endregion

        /// <summary>
        /// Subscribed in ShowClanUserList, so any main-map scroll closes an open clan list.
        /// </summary>
        private void OnScrollMapArea(Vector2D position)
        {
            ResetClanUserList();
        }
    }
}
